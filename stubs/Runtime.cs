// Stand-in for the Unity engine's runtime services (Application, Screen, Time, Input, Debug):
// Unity cannot run here, so the scripts build against this plain replacement. The host sets the
// device's values (screen, platform, input) for each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, Android }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, Escape }

    public static class Application
    {
        public static string persistentDataPath = ".";
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static int loadedLevel;
        /// <summary>Set by LoadLevel; the host builds loadedLevel's objects and clears it.</summary>
        public static bool isLoadingLevel;

        /// <summary>Ends the current scene's objects; the level becomes loadedLevel for the host to build.</summary>
        public static void LoadLevel(int index)
        {
            foreach (GameObject scene in GameObject.sceneObjects.ToArray())
                Object.Destroy(scene);
            loadedLevel = index;
            isLoadingLevel = true;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>This frame's input, as the host or a test sets it.</summary>
    public static class Input
    {
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly List<KeyCode> keys = new List<KeyCode>();
        public static Vector3 acceleration;
        public static Vector3 mousePosition;
        public static bool mouseButtonUp;

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseButtonUp; }

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
    }
}
