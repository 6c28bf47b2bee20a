using System.IO;
using creatures;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The signed-in account, kept in the account file so the next start signs in again.
    /// </summary>
    public class AccountInfo : GAMEDATA_FILE
    {
        public string mySnsID = string.Empty;
        public string email = string.Empty;
        public Request.SnsType snsType = Request.SnsType.GUEST;
        public int _serverIndex;

        /// <summary>
        /// The MJ publisher's token of the signed-in user.
        /// </summary>
        public string userToken = string.Empty;

        /// <summary>
        /// The Facebook id the friend list is kept under, once signed in to Facebook for it.
        /// </summary>
        public string facebookIdForFriendList = string.Empty;

        public bool isNeedSaveAccountInfo;

        public AccountInfo()
            : base(GameDataType.Account)
        {
        }

        public static AccountInfo instance { get { return GSingleton<AccountInfo>.instance; } }

        public override string GetFileFullPath()
        {
            return Application.persistentDataPath + "/account.data";
        }

        public string GenerateDeviceID()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// The editor's substitute for a device id, made from the test id typed in.
        /// </summary>
        public void GenerateTestID(string testId)
        {
            SetUserAccount("null", "test_" + testId, Request.SnsType.GUEST);
        }

        public void SetUserAccount(string email, string snsId, Request.SnsType snsType)
        {
            this.email = email;
            this.mySnsID = snsId;
            this.snsType = snsType;
        }

        /// <summary>
        /// The MJ publisher's user, who has no email here.
        /// </summary>
        public void SetMJUserAccount(string snsId, string token, Request.SnsType snsType)
        {
            SetUserAccount(string.Empty, snsId, snsType);
            userToken = token;
        }

        /// <summary>
        /// True when a saved account was read.
        /// </summary>
        public bool LoadUserAccount()
        {
            return LoadFile() == GameDataError.LoadSuccess && !string.IsNullOrEmpty(mySnsID);
        }

        public void WriteUserAccount()
        {
            SaveFile();
        }

        /// <summary>
        /// Keeps this account for the next start.
        /// </summary>
        public void WriteUserAccount(string email, string snsId, Request.SnsType snsType)
        {
            SetUserAccount(email, snsId, snsType);
            WriteUserAccount();
        }

        public void DeleteAccountInfo()
        {
            DeleteFile();
            SetUserAccount(string.Empty, string.Empty, Request.SnsType.GUEST);
        }

        protected override void SaveData(BinaryWriter binWriter)
        {
            binWriter.Write(email);
            binWriter.Write(mySnsID);
            binWriter.Write((int)snsType);
        }

        protected override bool LoadData(BinaryReader binReader)
        {
            email = binReader.ReadString();
            mySnsID = binReader.ReadString();
            snsType = (Request.SnsType)binReader.ReadInt32();
            return true;
        }
    }
}
