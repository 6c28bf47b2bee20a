using System;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The contents scene's start: puts up the UI root with its cameras and back key, makes each
    /// view under it, opens the main view, shows the presentations loading flagged and redeems a
    /// link kept from before the game server was connected.
    /// </summary>
    public class ContentsManager : MonoBehaviour
    {
        public const string CONTENTS_VIEW_PATH = "UI/Contents";
        public const string VIEW_PATH = "UI/View/";

        void Start()
        {
            GameObject root = ResourceLoader.CreatePrefab(CONTENTS_VIEW_PATH);
            root.name = "UI Root";

            foreach (ViewNo viewNo in Enum.GetValues(typeof(ViewNo)))
            {
                GameObject view = ResourceLoader.CreatePrefab(VIEW_PATH, viewNo.ToString(), root.transform);
                view.name = viewNo.ToString();
                view.SetActive(false);
            }
            ContentsViewBase.GetView(ViewNo.MainUIView).OpenView();

            MonoSingleton<UIPopupDirectionHandler>.instance.CheckWithDirection();

            // A link that opened the game before the game server was connected is redeemed now.
            SchemeController schemeController = FindObjectOfType<SchemeController>();
            if (schemeController != null)
                schemeController.OnOpenWithUrl();
        }
    }
}
