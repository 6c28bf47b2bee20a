using System;
using System.IO;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// What the game keeps on the device for the signed-in user: the reserved local push ids and
    /// the day of the last login.
    /// </summary>
    public class UserSaveGameData : GAMEDATA_FILE
    {
        /// <summary>
        /// -1 when no notification is reserved.
        /// </summary>
        public int localPushId24h = -1;
        public int localPushId7Day = -1;
        public DateTime lastLoginDate = DateTime.MinValue;

        public UserSaveGameData()
            : base(GameDataType.UserData)
        {
        }

        /// <summary>
        /// One file for each user.
        /// </summary>
        public override string GetFileFullPath()
        {
            return Application.persistentDataPath + "/userdata_" + GSingleton<StorageUser>.instance.userId + ".data";
        }

        public void Load()
        {
            LoadFile();
        }

        public void Save()
        {
            SaveFile();
        }

        protected override void SaveData(BinaryWriter binWriter)
        {
            binWriter.Write(localPushId24h);
            binWriter.Write(localPushId7Day);
            binWriter.Write(lastLoginDate.Ticks);
        }

        protected override bool LoadData(BinaryReader binReader)
        {
            localPushId24h = binReader.ReadInt32();
            localPushId7Day = binReader.ReadInt32();
            lastLoginDate = new DateTime(binReader.ReadInt64());
            return true;
        }
    }
}
