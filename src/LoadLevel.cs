using UnityEngine;

/// <summary>
/// Loading scene: loads the level that the previous scene chose.
/// </summary>
public class LoadLevel : MonoBehaviour {
    public static int levelIndex;

    void Start () {
        Application.LoadLevel(levelIndex);
    }
}
