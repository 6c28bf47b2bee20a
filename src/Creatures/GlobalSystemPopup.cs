using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The game's system message popup: a title, a message and a confirm (and cancel) button.
    /// </summary>
    public class GlobalSystemPopup : MonoBehaviour
    {
        private static bool _isOpen;
        private static string _titleKey;
        private static string _contentKey;
        private static bool _isCancelButton;

        public static bool isOpen { get { return _isOpen; } }
        public static string titleKey { get { return _titleKey; } }
        public static string contentKey { get { return _contentKey; } }

        public static void OpenPopup(bool isModal)
        {
            _isOpen = true;
        }

        /// <summary>
        /// The texts are Localization keys; isCancelButton adds the cancel button.
        /// </summary>
        public static void SetPopup(string titleKey, string contentKey, bool isCancelButton)
        {
            _titleKey = titleKey;
            _contentKey = contentKey;
            _isCancelButton = isCancelButton;
        }
    }
}
