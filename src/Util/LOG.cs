using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Util
{
    /// <summary>
    /// The game's log, by kind.
    /// </summary>
    public class LOG
    {
        private static List<string> _saveLogList = new List<string>();

        public static void DebugLog(string message)
        {
            Debug.Log(message);
        }

        public static void DebugUI(string message)
        {
            Debug.Log(message);
        }

        public static void DebugNetwork(string message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Also kept for the log file.
        /// </summary>
        public static void DebugSaveLog(string message)
        {
            Debug.Log(message);
            _saveLogList.Add(message);
        }

        /// <summary>
        /// Adds the kept lines to the log file in the data folder.
        /// </summary>
        public static void SaveLogFile()
        {
            File.AppendAllLines(Application.persistentDataPath + "/log.txt", _saveLogList);
            _saveLogList.Clear();
        }

        public static void DebugError(string message)
        {
            Debug.LogError(message);
        }
    }
}
