// Stand-in for the Unity engine: immediate-mode GUI.Label and Gizmos, recorded (the current frame's calls)
// instead of drawn, so the host can print them; GUIStyle.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The labels drawn by this frame's OnGUI calls.</summary>
        public static readonly List<KeyValuePair<Rect, string>> labels = new List<KeyValuePair<Rect, string>>();

        public static void Label(Rect position, string text) { labels.Add(new KeyValuePair<Rect, string>(position, text)); }
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
    }

    public static class Gizmos
    {
        /// <summary>This frame's gizmos: "WireCube"/"Cube", centre, size, colour.</summary>
        public static readonly List<(string shape, Vector3 center, Vector3 size, Color color)> drawn = new List<(string, Vector3, Vector3, Color)>();

        public static Color color { get; set; } = Color.white;
        public static void DrawWireCube(Vector3 center, Vector3 size) { drawn.Add(("WireCube", center, size, color)); }
        public static void DrawCube(Vector3 center, Vector3 size) { drawn.Add(("Cube", center, size, color)); }
    }
}
