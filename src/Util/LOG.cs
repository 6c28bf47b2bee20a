using UnityEngine;

namespace Util
{
    /// <summary>
    /// The game's log, by kind.
    /// </summary>
    public class LOG
    {
        public static void DebugUI(string message)
        {
            Debug.Log(message);
        }

        public static void DebugLog(string message)
        {
            Debug.Log(message);
        }

        public static void DebugNetwork(string message)
        {
            Debug.Log(message);
        }

        public static void DebugSaveLog(string message)
        {
            Debug.Log(message);
        }

        public static void DebugError(string message)
        {
            Debug.LogError(message);
        }
    }
}
