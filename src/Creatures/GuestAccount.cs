/*
 * Handles guest login. On devices it reloads a saved account or, once the player confirms, creates
 * one from a generated device id. In the editor it shows a test-ID popup instead and keeps the
 * last ID in a file under persistentDataPath. Each path ends in AccountManager.LoginSucceed,
 * LoginCanceled or LoginFailed, or returns early when the popup objects are missing.
 */
using System;
using System.IO;
using UnityEngine;
using creatures;
using Util;

namespace Creatures
{
    public class GuestAccount : AccountPlatform
    {
        private GameObject _loginBox;

        private InputPopup _testIDInputPopup;
        private string _testIdString = string.Empty;

        public GuestAccount()
        {
        }

        /// <summary>
        /// Looks up the test popup and login box under "UI Root". The login box is only searched
        /// for when the popup is found, so either field can stay null, and OpenTestIDInputPopup
        /// then returns without showing anything.
        /// </summary>
        private void InitLoginUI()
        {
            GameObject go = GameObject.Find("UI Root");
            if (go != null)
            {
                _testIDInputPopup = go.transform.FindChild("TestIDInputPopup").GetComponent<InputPopup>();
                if (_testIDInputPopup != null)
                {
                    _loginBox = go.transform.FindChild("Popup_LoginBox").gameObject;
                }
            }
        }

        public override void PlatformLogIn()
        {
            // Editor runs and the EDITOR market always take the test-ID flow and never read the
            // saved account.
            if (Application.isEditor || CreaturesConfig.MarketPlatform == MarketPlatform.EDITOR)
            {
                OpenTestIDInputPopup();
            }
            else
            {
                // A saved account logs straight in. Otherwise IOS creates a guest without asking,
                // while other platforms first show a confirm popup.
                if (GSingleton<AccountInfo>.instance.LoadUserAccount())
                {
                    AccountManager.LoginSucceed();
                }
                else
                {
                    if (CreaturesConfig.MarketPlatform == MarketPlatform.IOS)
                    {
                        ConfirmGuestLogin();
                    }
                    else
                    {
                        GlobalSystemPopup.OpenPopup(true);
                        GlobalSystemPopup.SetPopup("Title_GuestLogin", "Cont_GuestLogin", true);
                        GlobalSystemPopup.SetConfirmationFunc(ConfirmGuestLogin);
                        GlobalSystemPopup.SetCancelFunc(CancelGuestLogin);

                        // The account-process wait collider is closed while the popup waits for
                        // the player's choice.
                        WaitCollider.Close(AccountManager.ACCOUNT_PROC_COLLIDER_KEY);
                    }
                }
            }
        }

        public override void PlatformLogOut()
        {
            AccountManager.GameLogOut();
        }

        public override void PlatformConnect()
        {
        }

        public override void PlatformLoginForFriendList(VoidCallback callbackFunc)
        {
        }

        private void ConfirmGuestLogin()
        {
            string deviceId = GSingleton<AccountInfo>.instance.GenerateDeviceID();
            // Guest accounts use the literal name "null" and take the generated device id as their
            // id.
            GSingleton<AccountInfo>.instance.SetUserAccount("null", deviceId, creatures.Request.SnsType.GUEST);

            AccountManager.LoginSucceed();
        }

        private void CancelGuestLogin()
        {
            AccountManager.LoginCanceled();
        }

        private void OpenTestIDInputPopup()
        {
            // Closed before the lookups, so the collider is released even when the popup objects
            // are missing and the method returns early.
            WaitCollider.Close(AccountManager.ACCOUNT_PROC_COLLIDER_KEY);

            InitLoginUI();
            if (null == _testIDInputPopup)
                return;

            if (null == _loginBox)
                return;

            _testIDInputPopup.OpenPopup(false);
            _testIDInputPopup.SetConfirmationFunc(LoginTestID);
            _testIDInputPopup.SetCancelFunc(CancelGuestLogin);

            LoadTestId();

            // The login box is hidden while the test-ID popup is up.
            if (_loginBox.activeSelf)
                _loginBox.SetActive(false);
        }

        /// <summary>
        /// Reads back the single string SaveTestId wrote with BinaryWriter and puts it into the
        /// popup's first field. A missing file leaves the field unchanged.
        /// </summary>
        private void LoadTestId()
        {
            string path = Text.StringFormat(Application.persistentDataPath, "/editor_testid.save");

            if (!File.Exists(path))
                return;

            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);

            if (fs == null)
                return;

            BinaryReader br = new BinaryReader(fs);

            _testIdString = br.ReadString();

            InputPopup.SetValue(0, _testIdString);

            br.Close();
            fs.Close();
        }

        private void LoginTestID()
        {
            if (_testIDInputPopup == null)
                return;

            string editorID = InputPopup.GetValue(0);
            // A forbidden word fails the login with a localized message before anything is saved.
            if (Text.IsContainForbiddenWords(editorID))
            {
                AccountManager.LoginFailed(Localization.Get("Cont_ForbiddenWord"));
                return;
            }

            // Only a changed ID is written to the file. An emptied field is therefore saved as
            // well, and it then cancels the login below.
            if (!_testIdString.Equals(editorID))
            {
                _testIdString = editorID;
                SaveTestId();
            }

            if (string.IsNullOrEmpty(_testIdString))
            {
                AccountManager.LoginCanceled();
                return;
            }

            // The test account is built from the entered ID before the popup closes and success is
            // reported.
            GSingleton<AccountInfo>.instance.GenerateTestID(_testIdString);

            _testIDInputPopup.gameObject.SetActive(false);
            _testIDInputPopup.ClosePopup();

            AccountManager.LoginSucceed();
        }

        private void CloseTestIdInputPopup()
        {
            AccountManager.LoginCanceled();
        }

        private void SaveTestId()
        {
            string path = Text.StringFormat(Application.persistentDataPath, "/editor_testid.save");

            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);

            if (fs == null)
                return;

            BinaryWriter bw = new BinaryWriter(fs);

            bw.Write(_testIdString);

            bw.Close();
            fs.Close();
        }
    }
}
