using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Shows, one after another, the presentations loading flagged for the main view. Each one's
    /// close (CloseWithCheckNextDirection) asks for the next.
    /// </summary>
    public class UIPopupDirectionHandler : MonoSingleton<UIPopupDirectionHandler>
    {
        public const string NEW_USER_WELCOME_POPUP_PATH = "UI/Popup/NewUserWelcomePopup";

        /// <summary>
        /// While the app review's tutorial is open.
        /// </summary>
        public static bool _staticIsOpenAppReview;

        /// <summary>
        /// Shows the next flagged presentation, if any, and clears its flag.
        /// </summary>
        public void CheckWithDirection()
        {
            DirectionFlags flags = GSingleton<DirectionFlags>.instance;
            if (flags.isNewUserWelcomePopup)
            {
                flags.isNewUserWelcomePopup = false;
                OpenNewUserWelcomePopup();
            }
        }

        /// <summary>
        /// The welcome reward's days, the received ones marked.
        /// </summary>
        void OpenNewUserWelcomePopup()
        {
            UIRoot root = FindObjectOfType<UIRoot>();
            GameObject popup = ResourceLoader.CreatePrefab(NEW_USER_WELCOME_POPUP_PATH);
            popup.name = "NewUserWelcomePopup";
            if (root != null)
                popup.transform.SetParent(root.transform, false);

            StorageUser user = GSingleton<StorageUser>.instance;
            Transform days = popup.transform.Find("Days");
            for (int i = 0; i < days.childCount; i++)
            {
                Transform day = days.GetChild(i);
                day.gameObject.SetActive(i < user.welcome_reward_days);
                day.GetComponent<UILabel>().text = string.Format(Localization.Get("Cont_WelcomeRewardDay"), i + 1);
                day.Find("Received").gameObject.SetActive(i < user.welcome_reward_receiveFlagList.Count && user.welcome_reward_receiveFlagList[i]);
            }

            CloseWithCheckNextDirection closer = popup.GetComponent<CloseWithCheckNextDirection>();
            EventDelegate.Add(popup.transform.Find("Button_Close").GetComponent<UIButton>().onClick, closer.DestoryThisObject);
            EventDelegate.Add(popup.transform.Find("Button_Achievements").GetComponent<UIButton>().onClick, closer.MoveAchievmentView);
        }
    }
}
