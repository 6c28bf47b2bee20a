using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A message that shows for a while and closes by itself. One instance of its prefab serves
    /// every scene.
    /// </summary>
    public class InstancePopup : MonoBehaviour
    {
        public const string PREFAB_PATH = "SystemPrefab/InstancePopup";

        public UILabel _labelMessage;

        private static InstancePopup _instance;

        /// <summary>
        /// Shows the message for closeTime seconds; isLocalize reads it as a Localization key.
        /// </summary>
        public static void OpenAndSetPopup(string message, bool isLocalize, float closeTime)
        {
            if (_instance == null)
            {
                GameObject popup = (GameObject)Instantiate(Resources.Load(PREFAB_PATH, typeof(GameObject)));
                popup.name = "InstancePopup";
                DontDestroyOnLoad(popup);
                _instance = popup.GetComponent<InstancePopup>();
            }
            _instance._labelMessage.text = isLocalize ? Localization.Get(message) : message;
            _instance.gameObject.SetActive(true);
            _instance.CancelInvoke("ClosePopup");
            _instance.Invoke("ClosePopup", closeTime);
        }

        void ClosePopup()
        {
            gameObject.SetActive(false);
        }
    }
}
