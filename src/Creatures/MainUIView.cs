using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The contents scene's main view: the menu of views, the special box (the event icons, opened
    /// from the left button) and the menu box, each icon with its new-mark badge, and the icon of
    /// the friend invitation while the server has it on.
    /// </summary>
    public class MainUIView : ContentsViewBase
    {
        public const string NEW_MARK = "NewMark";

        public GameObject _leftButton;
        public GameObject _specialBox;
        public GameObject _iconFirstPurchase;
        public GameObject _iconGachaPayBack;
        public GameObject _menuButton;
        public GameObject _menuBox;
        public GameObject[] _menuIcons;
        public NM_CATEGORY[] _menuIconCategories;
        public GameObject _iconInvite;

        protected override void Awake()
        {
            base.Awake();
            EventDelegate.Add(_leftButton.GetComponent<UIButton>().onClick, OpenSpecialBox);
            EventDelegate.Add(_menuButton.GetComponent<UIButton>().onClick, OpenMenuBox);
            EventDelegate.Add(_iconFirstPurchase.GetComponent<UIButton>().onClick, OpenFirstPurchaseEventPopup);
            EventDelegate.Add(_iconGachaPayBack.GetComponent<UIButton>().onClick, OpenGachaPayBackEventPopup);
            EventDelegate.Add(_iconInvite.GetComponent<UIButton>().onClick, OpenFacebookFriendListPopup);
        }

        public override void OpenView()
        {
            base.OpenView();
            RefreshLeftButton();
            RefreshSpecialBox();
            RefreshMenuBox();
            _iconInvite.SetActive(GSingleton<StorageGameOption>.instance.isOnOffSNSInvite);
        }

        /// <summary>
        /// The left button, which opens the special box, shows while an event of the box is on.
        /// </summary>
        public void RefreshLeftButton()
        {
            NewMarkInfo newMark = GSingleton<NewMarkInfo>.instance;
            _leftButton.SetActive(newMark.IsEnableEvent(NM_CATEGORY.EVENT_FIRST_PURCHASE) || newMark.IsEnableEvent(NM_CATEGORY.EVENT_PAYBACK_GACHA));
        }

        /// <summary>
        /// Each event icon shows while its event is on, with its badge; the left button has a
        /// badge while one of them has.
        /// </summary>
        public void RefreshSpecialBox()
        {
            NewMarkInfo newMark = GSingleton<NewMarkInfo>.instance;
            _iconFirstPurchase.SetActive(newMark.IsEnableEvent(NM_CATEGORY.EVENT_FIRST_PURCHASE));
            _iconGachaPayBack.SetActive(newMark.IsEnableEvent(NM_CATEGORY.EVENT_PAYBACK_GACHA));
            RefreshFirstPurchaseEventNewIcon();
            SetNewMark(_iconGachaPayBack, newMark.IsShowNewMark(NM_CATEGORY.EVENT_PAYBACK_GACHA));
            SetNewMark(_leftButton, newMark.IsShowNewMark(NM_CATEGORY.EVENT_FIRST_PURCHASE) || newMark.IsShowNewMark(NM_CATEGORY.EVENT_PAYBACK_GACHA));
        }

        public void RefreshFirstPurchaseEventNewIcon()
        {
            SetNewMark(_iconFirstPurchase, GSingleton<NewMarkInfo>.instance.IsShowNewMark(NM_CATEGORY.EVENT_FIRST_PURCHASE));
        }

        /// <summary>
        /// The menu box's icons take their categories' badges, and the menu button a badge while
        /// any of them has one.
        /// </summary>
        public void RefreshMenuBox()
        {
            bool isAnyNewMark = false;
            for (int i = 0; i < _menuIcons.Length; i++)
            {
                bool isNewMark = GSingleton<NewMarkInfo>.instance.IsShowNewMark(_menuIconCategories[i]);
                SetNewMark(_menuIcons[i], isNewMark);
                isAnyNewMark |= isNewMark;
            }
            SetNewMark(_menuButton, isAnyNewMark);
        }

        static void SetNewMark(GameObject icon, bool isShow)
        {
            icon.transform.Find(NEW_MARK).gameObject.SetActive(isShow);
        }

        void OpenSpecialBox()
        {
            _specialBox.SetActive(true);
            RefreshSpecialBox();
        }

        void OpenMenuBox()
        {
            _menuBox.SetActive(true);
            RefreshMenuBox();
        }

        void OpenFirstPurchaseEventPopup()
        {
            PopupBase.GetPopup(PopupUINo.FirstPurchaseEventPopup).OpenPopup(false);
        }

        void OpenFacebookFriendListPopup()
        {
            PopupBase.GetPopup(PopupUINo.FacebookFriendListPopup).OpenPopup(false);
        }

        void OpenGachaPayBackEventPopup()
        {
            ((GachaPayBackEventPopup)PopupBase.GetPopup(PopupUINo.GachaPayBackEventPopup)).OpenSubstancePackPopup();
        }
    }
}
