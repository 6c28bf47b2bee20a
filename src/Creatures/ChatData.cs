using System.IO;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The chat messages kept on the device.
    /// </summary>
    public class ChatData
    {
        public static string GetFileFullPath()
        {
            return Application.persistentDataPath + "/chatdata.data";
        }

        public static void RemoveFile()
        {
            File.Delete(GetFileFullPath());
        }
    }
}
