using System;
using System.Collections;
using System.Collections.Generic;
using creatures;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The title scene's start: sets the build's service (its market and nation from the settings,
    /// Google Play and Korea by default) and its store module; on the game's first start, the
    /// analytics, the kept objects and the saved language; points the login server at the address
    /// of the CREATURES_LOGIN_SERVER setting ("ip:port"), puts up the title, whose login box offers
    /// the build's sign-ins, and, unless the day's play time is over, signs in with the saved
    /// account's SNS type, guest by default; a restart of a signed-in game goes straight on to the
    /// login server.
    /// </summary>
    public class TitleManager : MonoBehaviour
    {
        public const string LOGIN_SERVER_SETTING = "CREATURES_LOGIN_SERVER";
        public const string MARKET_PLATFORM_SETTING = "CREATURES_MARKET_PLATFORM";
        public const string SERVICE_NATION_SETTING = "CREATURES_SERVICE_NATION";
        public const string TITLE_VIEW_PATH = "UI/Title";

        private static readonly Dictionary<string, Request.SnsType> LOGIN_BUTTONS = new Dictionary<string, Request.SnsType>
        {
            { "Button_Guest", Request.SnsType.GUEST },
            { "Button_Facebook", Request.SnsType.FACEBOOK },
            { "Button_Google", Request.SnsType.GOOGLE },
            { "Button_GameCenter", Request.SnsType.IOS },
            { "Button_Naver", Request.SnsType.NAVER },
            { "Button_Godlike", Request.SnsType.GOD },
        };

        private GameObject _loginBox;

        IEnumerator Start()
        {
            string serviceNation = Environment.GetEnvironmentVariable(SERVICE_NATION_SETTING);
            CreaturesConfig.serviceNation = string.IsNullOrEmpty(serviceNation) ? ServiceNations.KOR : (ServiceNations)Enum.Parse(typeof(ServiceNations), serviceNation);
            CreaturesConfig._connectTarget = ConnectTarget.live;
            string marketPlatform = Environment.GetEnvironmentVariable(MARKET_PLATFORM_SETTING);
            CreaturesConfig.MarketPlatform = string.IsNullOrEmpty(marketPlatform) ? MarketPlatform.GOOGLE : (MarketPlatform)Enum.Parse(typeof(MarketPlatform), marketPlatform);
            GSingleton<PurchaseManager>.instance.CreatePurchaseModule();
            // A restart comes back here with the kept objects of the first start.
            if (FindObjectOfType<ApplicationFocus>() == null)
            {
                IGAWorks.InitIGAWorksPlugin();
                new GameObject("ApplicationFocus").AddComponent<ApplicationFocus>();
                new GameObject(typeof(NativeMessageReceiver).Name).AddComponent<NativeMessageReceiver>();
                GameObject schemeController = new GameObject("SchemeController");
                DontDestroyOnLoad(schemeController);
                schemeController.AddComponent<SchemeController>();
                new GameObject("PlayLimitedTimer").AddComponent<PlayLimitedTimer>();
                FontManager.ChangeLanguage(FontManager.GetLanguage());
            }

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
            foreach (KeyValuePair<string, Request.SnsType> login in LOGIN_BUTTONS)
            {
                GameObject button = _loginBox.transform.Find(login.Key).gameObject;
                button.SetActive(AccountManager.IsServiceSnsType(login.Value));
                Request.SnsType snsType = login.Value;
                EventDelegate.Add(button.GetComponent<UIButton>().onClick, () => OnClickLogin(snsType));
            }
            _loginBox.SetActive(false);

            AccountManager.ClearLoginCallbacks();
            // The play-time cap's Start has run by the next frame.
            yield return null;
            if (PlayLimitedTimer.instance.CheckOverTime())
                yield break;

            AccountInfo accountInfo = GSingleton<AccountInfo>.instance;
            if (!accountInfo.LoadUserAccount())
                AccountManager.AccountLogIn(Request.SnsType.GUEST);
            else if (LoginManager.isAccountLogined)
                AccountManager.LoginSucceed();
            else
                AccountManager.AccountLogIn(accountInfo.snsType);
        }

        static void GoToContentsScene()
        {
            SceneChanger.ChangeScene(SceneList.Contents);
        }

        void OnClickLogin(Request.SnsType snsType)
        {
            _loginBox.SetActive(false);
            AccountManager.AccountLogIn(snsType);
        }
    }
}
