using UnityEngine;

/// <summary>
/// Holds the menu that selectCar hides when the back menu is toggled.
/// </summary>
public class Enabled : MonoBehaviour {
    public MenuWindow menu;
}
