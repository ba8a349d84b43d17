// Stand-in for the Unity engine: the immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin) and Gizmos, drawing nothing; the player loop sends OnGUI each frame, the texts drawn are kept for the start program's tree, and a button answers true once after a click on its caption.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Draws nothing: keeps the texts of the frame's OnGUI pass (PlayerLoop.cs holds the stand-in's own
    /// lastFrameTexts and ClickButton), and a button answers true once in the pass after a click on its caption.</summary>
    public static partial class GUI
    {
        private static List<string> _texts = new List<string>(), _buttons = new List<string>(), _lastButtons = new List<string>();
        private static string _clicked;

        public static GUISkin skin { get; } = new GUISkin();

        public static bool Button(Rect position, string text) { return Pressed(text); }

        public static void Label(Rect position, string text) { Drawn(text); }

        internal static void Drawn(string text) { _texts.Add(text); }

        internal static bool Pressed(string caption)
        {
            Drawn(caption);
            _buttons.Add(caption);
            if (caption != _clicked) return false;
            _clicked = null;
            return true;
        }

        /// <summary>The player loop's OnGUI pass: each enabled behaviour's OnGUI, once a frame.</summary>
        internal static void RunPass()
        {
            _texts = new List<string>();
            _buttons = new List<string>();
            Lifecycle.Update("OnGUI");
            lastFrameTexts = _texts.AsReadOnly();
            _lastButtons = _buttons;
            _clicked = null;
        }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed(text); }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Drawn(text); }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Drawn(text); }

        public static string TextArea(string text, params GUILayoutOption[] options)
        {
            GUI.Drawn(text);
            return text;
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            GUI.Drawn(text);
            return value;
        }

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
