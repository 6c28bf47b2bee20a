/*
 * Shows the first-purchase event banner, whose button closes it and opens the shop's Charge
 * category. Every close through ClosePopup clears the event's new mark and refreshes the main
 * view's first-purchase icon and special box.
 */
using UnityEngine;

namespace Creatures
{
    public class FirstPurchaseEventPopup : PopupBase
    {
        private UISprite _rewardImg;
        private UIButton _goShop;

        public override void OnInitialize()
        {
            GameObject background = GetPart<GameObject>(Parts.Background);

            // The first UISprite under the background is taken as the reward image and given its
            // sprite from the first-purchase atlas.
            _rewardImg = UI.GetUIChildList<UISprite>(background)[0];

            Util.ATLAS.ChangeAtlasWithSprite(_rewardImg, Util.Path.GetEffectNGUIPath(), Util.Path.GetEffectNGUIPrefabName("Launched_FirstPurchaseAtlas"), "purchase_event_01");

            _goShop = GetPart<UIButton>(Parts.GetShopButton);
            EventDelegate.Add(_goShop.onClick, new EventDelegate.Callback(OpenShopPopup));
        }

        void OpenShopPopup()
        {
            // Closing first runs the main-view refresh before the shop opens on top.
            ClosePopup();

            ShopPopup shop = (ShopPopup)PopupBase.GetPopup(PopupUINo.ShopPopup);
            shop.OpenPopup(ShopCategory.Charge, false);
        }

        public override void ClosePopup()
        {
            base.ClosePopup();

            GSingleton<NewMarkInfo>.instance.SetActiveNewMark(NM_CATEGORY.EVENT_FIRST_PURCHASE, false);

            MainUIView mainView = (MainUIView)ContentsViewBase.GetView(ViewNo.MainUIView);
            mainView.RefreshFirstPurchaseEventNewIcon();
            mainView.RefreshSpecialBox();
        }

        public enum Parts
        {
            Background = 0,
            GetShopButton = 1,
        }
    }
}
