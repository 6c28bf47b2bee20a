// Stand-in for the native side of Unity's player (com.unity3d.player.UnityPlayer.UnitySendMessage): native code calls
// a script's method by its object's name with one string; the stand-ins of native SDKs call the game back through it.
namespace UnityEngine
{
    public static class UnityPlayer
    {
        /// <summary>The method of each script on the active object of that name gets the message; with no such object
        /// the message is lost, as on a device (a warning in the log).</summary>
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            GameObject target = GameObject.Find(gameObjectName);
            if (target == null)
            {
                Debug.LogWarning("UnitySendMessage: object " + gameObjectName + " not found (" + methodName + ")");
                return;
            }
            target.SendMessage(methodName, message, SendMessageOptions.DontRequireReceiver);
        }
    }
}
