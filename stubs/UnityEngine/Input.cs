// Stand-in for Unity's Input: no input device; the host (or a test) feeds a key press or a touch through Engine, each for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> _keysPressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> _keysThisFrame = new HashSet<KeyCode>();
        static int _touchesPressed;
        static int _touchCount;

        /// <summary>The touches of this frame: one for the frame after Engine.Touch.</summary>
        public static int touchCount { get { return _touchCount; } }

        /// <summary>There is no pointer: the screen's corner.</summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }

        /// <summary>A key pressed goes down and up in the same frame.</summary>
        public static bool GetKeyDown(KeyCode key) { return _keysThisFrame.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return _keysThisFrame.Contains(key); }

        internal static void PressKey(KeyCode key) { _keysPressed.Add(key); }

        internal static void Touch() { _touchesPressed++; }

        /// <summary>At the start of a frame: what was fed since the last frame becomes this frame's input.</summary>
        internal static void NextFrame()
        {
            _keysThisFrame.Clear();
            _keysThisFrame.UnionWith(_keysPressed);
            _keysPressed.Clear();
            _touchCount = _touchesPressed;
            _touchesPressed = 0;
        }

        internal static void Reset()
        {
            _keysPressed.Clear();
            _keysThisFrame.Clear();
            _touchesPressed = 0;
            _touchCount = 0;
        }
    }
}
