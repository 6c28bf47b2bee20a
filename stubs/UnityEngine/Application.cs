// Stand-in for Unity's Application: an Android player that never runs in the editor; Quit ends the Engine's frame loop.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string _persistentDataPath = Path.Combine(Path.GetTempPath(), "UnityStandIn", "persistentData");

        /// <summary>Where the game keeps its files (and PlayerPrefs); set by the host or a test. The folder is made when read.</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(_persistentDataPath);
                return _persistentDataPath;
            }
            set { _persistentDataPath = value; }
        }

        public static bool isEditor { get { return false; } }

        public static bool isPlaying { get { return true; } }

        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }

        /// <summary>Android, as the build defines UNITY_ANDROID; settable for a test.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Sends OnApplicationQuit and ends the frame loop (Engine.isRunning becomes false).</summary>
        public static void Quit()
        {
            Engine.Quit();
        }
    }
}
