using System.IO;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The player's game options, kept in the option file, and the option menus the login server
    /// turns on or off.
    /// </summary>
    public class StorageGameOption : GAMEDATA_FILE
    {
        public bool isPushOn = true;

        public bool isOnOffOptionAccount = true;
        public bool isOnOffOptionInfo = true;
        public bool isOnOffTermsPopup = true;
        public bool isOnOffEventPopup = true;
        public bool isOnOffSMSPurchase = true;
        public bool isOnOffSNSInvite = true;

        public StorageGameOption()
            : base(GameDataType.Option)
        {
        }

        public override string GetFileFullPath()
        {
            return Application.persistentDataPath + "/option.data";
        }

        /// <summary>
        /// Without an option file the options keep their defaults.
        /// </summary>
        public void Load()
        {
            LoadFile();
        }

        protected override void SaveData(BinaryWriter binWriter)
        {
            binWriter.Write(isPushOn);
        }

        protected override bool LoadData(BinaryReader binReader)
        {
            isPushOn = binReader.ReadBoolean();
            return true;
        }
    }
}
