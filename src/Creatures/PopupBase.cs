using System;
using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A popup of the contents scene, made from its prefab the first time it is asked for and then
    /// shown and hidden. The open popups close last first.
    /// </summary>
    public class PopupBase : MonoBehaviour
    {
        public const string POPUP_PATH = "UI/Popup/";

        private static Dictionary<PopupUINo, PopupBase> _popups = new Dictionary<PopupUINo, PopupBase>();
        private static List<PopupBase> _openPopups = new List<PopupBase>();

        public static bool isOpenPopup
        {
            get
            {
                _openPopups.RemoveAll(popup => popup == null);
                return _openPopups.Count > 0;
            }
        }

        /// <summary>
        /// The popup's prefab under the UI root, hidden, the first time; OnInitialize runs then.
        /// </summary>
        public static PopupBase GetPopup(PopupUINo popupNo)
        {
            PopupBase popup;
            if (_popups.TryGetValue(popupNo, out popup) && popup != null)
                return popup;

            UIRoot root = FindObjectOfType<UIRoot>();
            GameObject go = ResourceLoader.CreatePrefab(POPUP_PATH, popupNo.ToString(), root != null ? root.transform : null);
            go.name = popupNo.ToString();
            go.SetActive(false);
            popup = go.GetComponent<PopupBase>();
            popup.OnInitialize();
            _popups[popupNo] = popup;
            return popup;
        }

        /// <summary>
        /// Closes the popup opened last, through its own ClosePopup.
        /// </summary>
        public static void CloseLastPopup()
        {
            if (!isOpenPopup)
                return;
            _openPopups[_openPopups.Count - 1].ClosePopup();
        }

        /// <summary>
        /// Looks up the popup's parts.
        /// </summary>
        public virtual void OnInitialize()
        {
        }

        /// <summary>
        /// The child of the popup whose index is the part's value: the child itself for
        /// GameObject, else its component of that type.
        /// </summary>
        public T GetPart<T>(Enum part) where T : class
        {
            return UI.GetUIChildList<T>(gameObject)[UI.ToInt(part)];
        }

        /// <summary>
        /// Shows the popup over those open. isIndependent is the callers' own flag: the popup opens
        /// the same way either way.
        /// </summary>
        public virtual void OpenPopup(bool isIndependent)
        {
            _openPopups.Remove(this);
            _openPopups.Add(this);
            gameObject.SetActive(true);
        }

        public virtual void ClosePopup()
        {
            _openPopups.Remove(this);
            gameObject.SetActive(false);
        }
    }
}
