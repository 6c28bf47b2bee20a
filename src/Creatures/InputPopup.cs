using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A popup with text inputs, a confirm and a cancel button. The values are read and set by
    /// input index on the popup last opened.
    /// </summary>
    public class InputPopup : MonoBehaviour
    {
        public UIInput[] _inputs;
        public UIButton _buttonConfirm;
        public UIButton _buttonCancel;

        private static InputPopup _openedPopup;

        private VoidCallback _confirmationFunc;
        private VoidCallback _cancelFunc;

        void Awake()
        {
            EventDelegate.Add(_buttonConfirm.onClick, OnClickConfirm);
            EventDelegate.Add(_buttonCancel.onClick, OnClickCancel);
        }

        public static string GetValue(int index)
        {
            return _openedPopup._inputs[index].value;
        }

        public static void SetValue(int index, string value)
        {
            _openedPopup._inputs[index].value = value;
        }

        public void OpenPopup(bool isModal)
        {
            _openedPopup = this;
            _confirmationFunc = null;
            _cancelFunc = null;
            gameObject.SetActive(true);
        }

        public void ClosePopup()
        {
            gameObject.SetActive(false);
        }

        public void SetConfirmationFunc(VoidCallback callbackFunc)
        {
            _confirmationFunc = callbackFunc;
        }

        public void SetCancelFunc(VoidCallback callbackFunc)
        {
            _cancelFunc = callbackFunc;
        }

        /// <summary>
        /// The confirm callback decides whether the popup closes.
        /// </summary>
        void OnClickConfirm()
        {
            if (_confirmationFunc != null)
                _confirmationFunc();
        }

        void OnClickCancel()
        {
            ClosePopup();
            if (_cancelFunc != null)
                _cancelFunc();
        }
    }
}
