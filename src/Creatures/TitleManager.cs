using System;
using System.Collections;
using creatures;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The title scene's start: on the game's first start, the kept link handler and play-time cap
    /// and the saved language; sets the build's service (its market and nation from the settings,
    /// Google Play and Korea by default) and its store module, starts the analytics, points the
    /// login server at the address of the CREATURES_LOGIN_SERVER setting ("ip:port"), puts up the
    /// title and, unless the day's play time is over, signs in with the saved account's SNS type,
    /// guest by default.
    /// </summary>
    public class TitleManager : MonoBehaviour
    {
        public const string LOGIN_SERVER_SETTING = "CREATURES_LOGIN_SERVER";
        public const string MARKET_PLATFORM_SETTING = "CREATURES_MARKET_PLATFORM";
        public const string SERVICE_NATION_SETTING = "CREATURES_SERVICE_NATION";
        public const string TITLE_VIEW_PATH = "UI/Title";

        private GameObject _loginBox;

        IEnumerator Start()
        {
            if (PlayLimitedTimer.instance == null)
            {
                GameObject kept = new GameObject("SchemeController");
                DontDestroyOnLoad(kept);
                kept.AddComponent<SchemeController>();
                new GameObject("PlayLimitedTimer").AddComponent<PlayLimitedTimer>();
                FontManager.ChangeLanguage(FontManager.GetLanguage());
            }

            string serviceNation = Environment.GetEnvironmentVariable(SERVICE_NATION_SETTING);
            CreaturesConfig.serviceNation = string.IsNullOrEmpty(serviceNation) ? ServiceNations.KOR : (ServiceNations)Enum.Parse(typeof(ServiceNations), serviceNation);
            CreaturesConfig._connectTarget = ConnectTarget.live;
            string marketPlatform = Environment.GetEnvironmentVariable(MARKET_PLATFORM_SETTING);
            CreaturesConfig.MarketPlatform = string.IsNullOrEmpty(marketPlatform) ? MarketPlatform.GOOGLE : (MarketPlatform)Enum.Parse(typeof(MarketPlatform), marketPlatform);
            GSingleton<PurchaseManager>.instance.CreatePurchaseModule();
            IGAWorks.InitIGAWorksPlugin();

            string loginServer = Environment.GetEnvironmentVariable(LOGIN_SERVER_SETTING);
            if (string.IsNullOrEmpty(loginServer))
            {
                Util.LOG.DebugError("TitleManager.cs> " + LOGIN_SERVER_SETTING + " is not set");
                yield break;
            }
            CreaturesConfig.InitializeLoginServerInfo();
            string[] address = loginServer.Split(':');
            CreaturesConfig.DoResetLoginServerInfo(address[0], int.Parse(address[1]), CreaturesConfig._protocolVersion);
            CreaturesConfig.InitializeLoginServerInfo();

            LoginManager._callbackGoToCotentsScene = GoToContentsScene;

            GameObject title = (GameObject)Instantiate(Resources.Load(TITLE_VIEW_PATH, typeof(GameObject)));
            title.name = "UI Root";
            _loginBox = title.transform.Find("Popup_LoginBox").gameObject;
            EventDelegate.Add(_loginBox.transform.Find("Button_Guest").GetComponent<UIButton>().onClick, OnClickGuestLogin);
            _loginBox.SetActive(false);

            // The play-time cap's Start has run by the next frame.
            yield return null;
            if (PlayLimitedTimer.instance.CheckOverTime())
                yield break;

            AccountInfo accountInfo = GSingleton<AccountInfo>.instance;
            AccountManager.AccountLogIn(accountInfo.LoadUserAccount() ? accountInfo.snsType : Request.SnsType.GUEST);
        }

        static void GoToContentsScene()
        {
            SceneChanger.ChangeScene(SceneList.Contents);
        }

        void OnClickGuestLogin()
        {
            _loginBox.SetActive(false);
            AccountManager.AccountLogIn(Request.SnsType.GUEST);
        }
    }
}
