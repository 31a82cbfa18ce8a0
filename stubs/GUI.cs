// Stand-in for Unity's immediate-mode GUI: Unity cannot run here, so the scripts build against this
// plain replacement. Nothing is rendered; what is drawn is kept in GUI.drawn for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public int fontSize;
        public RectOffset padding = new RectOffset();
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle();
    }

    public static class GUI
    {
        private static GUISkin current = new GUISkin();

        /// <summary>What this frame drew: text or texture name, and rect (y from the top).</summary>
        public static readonly List<(string text, Rect rect)> drawn = new List<(string text, Rect rect)>();

        /// <summary>Setting null gives the default skin back.</summary>
        public static GUISkin skin { get { return current; } set { current = value ?? new GUISkin(); } }

        public static void Label(Rect position, string text) { drawn.Add((text, position)); }

        public static bool Button(Rect position, string text)
        {
            drawn.Add((text, position));
            // GUI y counts from the top of the screen, Input's from the bottom.
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
        }

        public static bool Button(Rect position, Texture image) { return Button(position, image.name); }
    }
}
