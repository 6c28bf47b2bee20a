// Stand-in for Unity's Input: no input device, so no touches, keys or buttons are ever down.
namespace UnityEngine
{
    public static class Input
    {
        public static int touchCount { get { return 0; } }

        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static bool GetMouseButtonDown(int button) { return false; }

        public static bool GetMouseButtonUp(int button) { return false; }

        public static bool GetMouseButton(int button) { return false; }

        public static bool GetKeyDown(KeyCode key) { return false; }

        public static bool GetKeyUp(KeyCode key) { return false; }

        public static bool GetKey(KeyCode key) { return false; }
    }
}
