using UnityEngine;

/// <summary>
/// The camera follow component that selectCar looks up on the main camera.
/// </summary>
public class MySmoothFolow : MonoBehaviour {
}
