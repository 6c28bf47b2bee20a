/*
 * Keeps the web view urls set aside for the current day in one file, and forgets them once the
 * date changes. A save stamps the file with today's date, and a load compares that stamp with
 * today.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The web view popups the player chose not to see again today.
    /// </summary>
    public class WebViewPopupList : GAMEDATA_FILE
    {
        private DateTime _savedDate = DateTime.Today;
        private List<string> _oneDayUrlList = new List<string>();

        public WebViewPopupList()
            : base(GameDataType.OneDay)
        {
        }

        public override string GetFileFullPath()
        {
            return Application.persistentDataPath + "/onedayurl.data";
        }

        /// <summary>
        /// A list saved on an earlier day is dropped.
        /// </summary>
        public static void LoadOneDayUrlList()
        {
            WebViewPopupList list = GSingleton<WebViewPopupList>.instance;
            // Cleared first because LoadData appends to the list rather than replacing it.
            list._oneDayUrlList.Clear();
            list.LoadFile();
            // Today is local midnight, so whole days compare: a file saved yesterday at 23:00
            // holds yesterday's midnight and the list is emptied.
            if (list._savedDate != DateTime.Today)
                list._oneDayUrlList.Clear();
        }

        protected override void SaveData(BinaryWriter binWriter)
        {
            // Writes today's date rather than _savedDate, so a list saved now counts as today's.
            binWriter.Write(DateTime.Today.Ticks);
            binWriter.Write(_oneDayUrlList.Count);
            foreach (string url in _oneDayUrlList)
                binWriter.Write(url);
        }

        protected override bool LoadData(BinaryReader binReader)
        {
            _savedDate = new DateTime(binReader.ReadInt64());
            int count = binReader.ReadInt32();
            for (int i = 0; i < count; i++)
                _oneDayUrlList.Add(binReader.ReadString());
            return true;
        }
    }
}
