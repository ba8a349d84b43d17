// Stand-in for the Unity engine: the stand-in's OWN public API (not Unity's) for the start program and tests: PlayerLoop, Input.SetMouse, GUI.lastFrameTexts and GUI.ClickButton.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Not part of Unity: the stand-in's entry point. The start program creates its first objects with
    /// <c>new GameObject(...)</c> / <c>AddComponent</c>, then calls <see cref="RunFrame"/> repeatedly (it does not
    /// sleep; the caller paces it) until <see cref="QuitRequested"/>. Between frames it may feed the pointer
    /// through <see cref="Input.SetMouse"/>.
    /// </summary>
    public static class PlayerLoop
    {
        /// <summary>One frame: time advances by 1/30 s, then Start for new behaviours, FixedUpdate, coroutines
        /// waiting for the fixed step, Update, Invoke timers, coroutines, animations (their end messages),
        /// LateUpdate, OnGUI, end-of-frame coroutines, the destroys that are due (OnDisable, OnDestroy), and last
        /// <see cref="AfterFrame"/>.</summary>
        public static void RunFrame()
        {
            MainThreadId = Environment.CurrentManagedThreadId;
            Time.Advance();
            Input.BeginFrame();
            Lifecycle.Update("FixedUpdate");
            Scheduler.Run(Phase.FixedUpdate);
            Lifecycle.Update("Update");
            Scheduler.RunInvokes();
            Scheduler.Run(Phase.Update);
            Animation.Advance();
            Lifecycle.Update("LateUpdate");
            GUI.RunPass();
            Scheduler.Run(Phase.EndOfFrame);
            Lifecycle.RunDestroys();
            if (AfterFrame != null) AfterFrame();
        }

        /// <summary>Called at the end of each frame: the start program's commands that span frames (a drag,
        /// a held press) take their next step here, whoever runs the frames.</summary>
        public static event Action AfterFrame;

        /// <summary>The scene's root objects (no parent), in creation order.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return Lifecycle.Objects.FindAll(go => go.transform.parent == null); }
        }

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>The thread that ran the last frame (0 before the first): only its Debug messages reach Application.logMessageReceived.</summary>
        internal static int MainThreadId { get; private set; }
    }

    public static partial class Input
    {
        private static bool _pressed, _downPending, _upPending;

        /// <summary>Not part of Unity: the object under the pointer, as the start program last gave it.</summary>
        public static GameObject pointerTarget { get; private set; }

        /// <summary>Not part of Unity: the start program sets the pointer between frames. A press or release shows
        /// in GetMouseButtonDown (and GetKeyDown/Up(KeyCode.Mouse0)) during the next frame only; GetMouseButton and
        /// GetKey(KeyCode.Mouse0) follow the held state from the next frame, mousePosition at once.</summary>
        public static void SetMouse(Vector3 screenPosition, bool pressed, GameObject target)
        {
            mousePosition = screenPosition;
            pointerTarget = target;
            if (pressed && !_pressed) _downPending = true;
            if (!pressed && _pressed) _upPending = true;
            _pressed = pressed;
        }
    }

    public static partial class GUI
    {
        /// <summary>Not part of Unity: the texts that the last frame's OnGUI pass drew (labels, buttons...), in order.</summary>
        public static IList<string> lastFrameTexts { get; private set; } = new string[0];

        /// <summary>Not part of Unity: a click on the button so captioned that the last frame drew; it answers true
        /// once in the next frame's OnGUI pass. False when the last frame drew no such button.</summary>
        public static bool ClickButton(string caption)
        {
            if (!_lastButtons.Contains(caption)) return false;
            _clicked = caption;
            return true;
        }
    }
}
