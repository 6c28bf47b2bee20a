using creatures;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Signs in through the account platform of an SNS type, then goes on to the login server.
    /// </summary>
    public class AccountManager
    {
        public const string ACCOUNT_PROC_COLLIDER_KEY = "AccountProc";

        private static AccountPlatform _accountPlatform;

        public static AccountPlatform GetAccountPlatform(Request.SnsType snsType)
        {
            switch (snsType)
            {
                case Request.SnsType.GUEST:
                    return new GuestAccount();
            }
            return null;
        }

        public static void AccountLogIn(Request.SnsType snsType)
        {
            _accountPlatform = GetAccountPlatform(snsType);
            if (_accountPlatform == null)
            {
                LoginFailed("Not supported : " + snsType);
                return;
            }

            WaitCollider.Open(ACCOUNT_PROC_COLLIDER_KEY);
            _accountPlatform.PlatformLogIn();
        }

        /// <summary>
        /// Keeps the signed-in account and goes on to the login server.
        /// </summary>
        public static void LoginSucceed()
        {
            WaitCollider.Close(ACCOUNT_PROC_COLLIDER_KEY);
            GSingleton<AccountInfo>.instance.WriteUserAccount();
            LoginManager.isAccountLogined = true;
            LoginManager.ConnectLoginServer();
        }

        /// <summary>
        /// Back to the title's login box.
        /// </summary>
        public static void LoginCanceled()
        {
            WaitCollider.Close(ACCOUNT_PROC_COLLIDER_KEY);
            Util.LOG.DebugUI("AccountManager.cs> LoginCanceled()");
            GameObject uiRoot = GameObject.Find("UI Root");
            if (uiRoot != null)
                uiRoot.transform.Find("Popup_LoginBox").gameObject.SetActive(true);
        }

        public static void LoginFailed(string message)
        {
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup("!", message, false);
            LoginCanceled();
        }

        /// <summary>
        /// Forgets the account and starts again from the title.
        /// </summary>
        public static void GameLogOut()
        {
            GSingleton<AccountInfo>.instance.DeleteAccountInfo();
            LoginManager.isAccountLogined = false;
            NetSingleton<LoginNetHandlder_Clone>.instance.ReStartGame();
        }
    }
}
