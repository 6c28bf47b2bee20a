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
        private static VoidCallback _callbackLoginSucceed;

        /// <summary>
        /// Armed by a link (or the friend list's sign-in): the next LoginSucceed runs it instead of
        /// going on to the login server.
        /// </summary>
        public static VoidCallback CallbackLoginSucceed
        {
            set { _callbackLoginSucceed = value; }
        }

        /// <summary>
        /// The platform that signs an account of the SNS type in on this build. The publishers'
        /// markets and nation sign every type in again through the publisher, whose login saved it;
        /// null when the build has none for the type.
        /// </summary>
        public static AccountPlatform GetAccountPlatform(Request.SnsType snsType)
        {
            if (CreaturesConfig.MarketPlatform == MarketPlatform.PG)
                return new YcAccount();
            if (CreaturesConfig.MarketPlatform == MarketPlatform.MJ)
                return new MJAccount(snsType);
            if (CreaturesConfig.serviceNation == ServiceNations.VNM)
                return new OblerexAccount();

            switch (snsType)
            {
                case Request.SnsType.GUEST:
                    return new GuestAccount();
                case Request.SnsType.FACEBOOK:
                    return new FacebookAccount();
#if UNITY_ANDROID
                case Request.SnsType.GOOGLE:
                    return new GooglePlayStoreAccount();
#endif
                case Request.SnsType.IOS:
                    return new IOSGameCenterAccount();
                case Request.SnsType.NAVER:
                    return new NaverAccount();
                case Request.SnsType.GOD:
                    return new GodlikeAccount();
            }
            return null;
        }

        /// <summary>
        /// Whether the build offers signing in (or linking) with the SNS type: guest always,
        /// Facebook off the publishers' builds, Google Play games on the Google market, Game Center
        /// on iOS, Naver in Korea, Godlike on its nation and WeChat through MJ.
        /// </summary>
        public static bool IsServiceSnsType(Request.SnsType snsType)
        {
            MarketPlatform market = CreaturesConfig.MarketPlatform;
            switch (snsType)
            {
                case Request.SnsType.GUEST:
                    return true;
                case Request.SnsType.FACEBOOK:
                    return market != MarketPlatform.PG && market != MarketPlatform.MJ && CreaturesConfig.serviceNation != ServiceNations.VNM;
                case Request.SnsType.GOOGLE:
                    return market == MarketPlatform.GOOGLE;
                case Request.SnsType.IOS:
                    return market == MarketPlatform.IOS;
                case Request.SnsType.NAVER:
                    return CreaturesConfig.serviceNation == ServiceNations.KOR;
                case Request.SnsType.GOD:
                    return CreaturesConfig.serviceNation == ServiceNations.GODLIKE;
                case Request.SnsType.WECHAT:
                    return market == MarketPlatform.MJ;
            }
            return false;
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

        public static void ClearLoginCallbacks()
        {
            _callbackLoginSucceed = null;
        }

        /// <summary>
        /// Keeps the signed-in account and goes on to the login server, or runs the callback a link
        /// armed.
        /// </summary>
        public static void LoginSucceed()
        {
            WaitCollider.Close(ACCOUNT_PROC_COLLIDER_KEY);
            if (_callbackLoginSucceed != null)
            {
                _callbackLoginSucceed();
                return;
            }

            GSingleton<AccountInfo>.instance.WriteUserAccount();
            LoginManager.isAccountLogined = true;
            LoginManager.ConnectLoginServer();
        }

        /// <summary>
        /// Back to the title's login box (a link, away from the title, just ends).
        /// </summary>
        public static void LoginCanceled()
        {
            WaitCollider.Close(ACCOUNT_PROC_COLLIDER_KEY);
            ClearLoginCallbacks();
            Util.LOG.DebugUI("AccountManager.cs> LoginCanceled()");
            GameObject uiRoot = GameObject.Find("UI Root");
            Transform loginBox = uiRoot != null ? uiRoot.transform.Find("Popup_LoginBox") : null;
            if (loginBox != null)
                loginBox.gameObject.SetActive(true);
        }

        public static void LoginFailed(string message)
        {
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup("!", message, false);
            LoginCanceled();
        }

        /// <summary>
        /// The message's confirm runs the callback instead of going back to the login box.
        /// </summary>
        public static void LoginFailed(string title, string content, VoidCallback callback)
        {
            WaitCollider.Close(ACCOUNT_PROC_COLLIDER_KEY);
            ClearLoginCallbacks();
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup(title, content, false);
            GlobalSystemPopup.SetConfirmationFunc(new EventDelegate.Callback(callback));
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
