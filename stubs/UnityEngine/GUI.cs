// Stand-in for the Unity engine: the immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin) and Gizmos, drawing nothing.
namespace UnityEngine
{
    /// <summary>Nothing is drawn and nothing is ever pressed.</summary>
    public static class GUI
    {
        public static GUISkin skin { get; } = new GUISkin();

        public static bool Button(Rect position, string text) { return false; }

        public static void Label(Rect position, string text) { }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }

        public static void Label(string text, params GUILayoutOption[] options) { }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }

        public static string TextArea(string text, params GUILayoutOption[] options) { return text; }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption(); }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public int fontSize;

        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public sealed class GUISkin
    {
        public GUIStyle label { get; } = new GUIStyle();
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
