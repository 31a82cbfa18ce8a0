using UnityEngine;

/// <summary>
/// A menu window, shown while the component is enabled.
/// </summary>
public class MenuWindow : MonoBehaviour {
}
