using System.Collections.Generic;
using creatures;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The option view's account menu, while the server has it on: a guest account links to the
    /// build's platforms that link (Facebook, Game Center, Naver, WeChat through MJ), and any
    /// account logs out through its platform. Its display menu switches the frame rate and the
    /// language.
    /// </summary>
    public class OptionView : ContentsViewBase
    {
        private static readonly Dictionary<string, Request.SnsType> LINK_BUTTONS = new Dictionary<string, Request.SnsType>
        {
            { "Button_LinkFacebook", Request.SnsType.FACEBOOK },
            { "Button_LinkGameCenter", Request.SnsType.IOS },
            { "Button_LinkNaver", Request.SnsType.NAVER },
            { "Button_LinkWeChat", Request.SnsType.WECHAT },
        };

        public GameObject _account;
        public GameObject _display;

        protected override void Awake()
        {
            base.Awake();
            foreach (KeyValuePair<string, Request.SnsType> link in LINK_BUTTONS)
            {
                Request.SnsType snsType = link.Value;
                EventDelegate.Add(_account.transform.Find(link.Key).GetComponent<UIButton>().onClick, () => AccountManager.GetAccountPlatform(snsType).PlatformConnect());
            }
            EventDelegate.Add(_account.transform.Find("Button_LogOut").GetComponent<UIButton>().onClick, OnClickLogOut);

            EventDelegate.Add(_display.transform.Find("Button_Quality").GetComponent<UIButton>().onClick, GSingleton<FpsManager>.instance.SetFPSAndRefreshGame);
            foreach (Language language in new[] { Language.Korean, Language.English })
            {
                Language chosen = language;
                EventDelegate.Add(_display.transform.Find("Button_" + language).GetComponent<UIButton>().onClick, () => FontManager.ChangeLanguage(chosen));
            }
        }

        public override void OpenView()
        {
            base.OpenView();
            _account.SetActive(GSingleton<StorageGameOption>.instance.isOnOffOptionAccount);
            bool isGuest = GSingleton<AccountInfo>.instance.snsType == Request.SnsType.GUEST;
            foreach (KeyValuePair<string, Request.SnsType> link in LINK_BUTTONS)
                _account.transform.Find(link.Key).gameObject.SetActive(isGuest && AccountManager.IsServiceSnsType(link.Value));
        }

        void OnClickLogOut()
        {
            AccountManager.GetAccountPlatform(GSingleton<AccountInfo>.instance.snsType).PlatformLogOut();
        }
    }
}
