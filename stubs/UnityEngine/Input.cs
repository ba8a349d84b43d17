// Stand-in for the Unity engine: Input, a mouse pointer fed between frames through Input.SetMouse.
namespace UnityEngine
{
    public enum KeyCode { Escape = 27, F1 = 282, Mouse0 = 323 }

    /// <summary>The pointer state of the current frame; PlayerLoop.cs holds the stand-in's own SetMouse that feeds it.</summary>
    public static partial class Input
    {
        private static bool _held, _down, _up;

        public static Vector3 mousePosition { get; private set; }

        internal static void BeginFrame()
        {
            _held = _pressed;
            _down = _downPending;
            _up = _upPending;
            _downPending = _upPending = false;
        }

        public static bool anyKeyDown { get { return _down; } }

        public static bool GetMouseButton(int button) { return button == 0 && _held; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && _down; }

        public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 && _held; }

        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Mouse0 && _down; }

        public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Mouse0 && _up; }
    }
}
