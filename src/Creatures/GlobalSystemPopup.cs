using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The game's system message popup: a title, a message, a confirm button and, when asked, a
    /// cancel button. One instance of its prefab serves every scene.
    /// </summary>
    public class GlobalSystemPopup : MonoBehaviour
    {
        public const string PREFAB_PATH = "SystemPrefab/GlobalSystemPopup";

        public UILabel _labelTitle;
        public UILabel _labelContent;
        public UIButton _buttonConfirm;
        public UIButton _buttonCancel;

        private static GlobalSystemPopup _instance;

        private int _popupId;
        private List<EventDelegate> _onConfirm = new List<EventDelegate>();
        private List<EventDelegate> _onCancel = new List<EventDelegate>();
        private List<EventDelegate> _onCloseAfter = new List<EventDelegate>();

        private static GlobalSystemPopup instance
        {
            get
            {
                if (_instance == null)
                {
                    GameObject popup = (GameObject)Instantiate(Resources.Load(PREFAB_PATH, typeof(GameObject)));
                    popup.name = "GlobalSystemPopup";
                    DontDestroyOnLoad(popup);
                    popup.SetActive(false);
                    _instance = popup.GetComponent<GlobalSystemPopup>();
                }
                return _instance;
            }
        }

        public static bool isOpen { get { return _instance != null && _instance.gameObject.activeSelf; } }
        public static int popupId { get { return instance._popupId; } }

        void Awake()
        {
            EventDelegate.Add(_buttonConfirm.onClick, OnClickConfirm);
            EventDelegate.Add(_buttonCancel.onClick, OnClickCancel);
        }

        /// <summary>
        /// Shows the popup with no callbacks set.
        /// </summary>
        public static void OpenPopup(bool isModal)
        {
            GlobalSystemPopup popup = instance;
            popup._popupId = 0;
            popup._onConfirm.Clear();
            popup._onCancel.Clear();
            popup._onCloseAfter.Clear();
            popup.gameObject.SetActive(true);
        }

        /// <summary>
        /// The texts are Localization keys; a text that is no key is shown as it is.
        /// isCancelButton shows the cancel button.
        /// </summary>
        public static void SetPopup(string title, string content, bool isCancelButton)
        {
            GlobalSystemPopup popup = instance;
            popup._labelTitle.text = Localization.Get(title);
            popup._labelContent.text = Localization.Get(content);
            popup._buttonCancel.gameObject.SetActive(isCancelButton);
        }

        /// <summary>
        /// Tells one popup from another.
        /// </summary>
        public static void SetPopupId(int popupId)
        {
            instance._popupId = popupId;
        }

        public static void SetConfirmationFunc(EventDelegate.Callback callback, bool oneShot = true)
        {
            EventDelegate.Add(instance._onConfirm, callback, oneShot);
        }

        public static void SetCancelFunc(EventDelegate.Callback callback, bool oneShot = true)
        {
            EventDelegate.Add(instance._onCancel, callback, oneShot);
        }

        /// <summary>
        /// Runs after the popup closes, by either button.
        /// </summary>
        public static void SetCloseAfterFunc(EventDelegate.Callback callback, bool oneShot = true)
        {
            EventDelegate.Add(instance._onCloseAfter, callback, oneShot);
        }

        void OnClickConfirm()
        {
            ClosePopup(_onConfirm);
        }

        void OnClickCancel()
        {
            ClosePopup(_onCancel);
        }

        /// <summary>
        /// The callbacks run after the popup is hidden, and may open it again.
        /// </summary>
        void ClosePopup(List<EventDelegate> buttonFunc)
        {
            List<EventDelegate> callbacks = new List<EventDelegate>(buttonFunc);
            callbacks.AddRange(_onCloseAfter);
            gameObject.SetActive(false);
            EventDelegate.Execute(callbacks);
        }
    }
}
