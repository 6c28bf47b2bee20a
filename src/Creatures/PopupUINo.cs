namespace Creatures
{
    /// <summary>
    /// The popups PopupBase.GetPopup makes; each is the prefab of its name under UI/Popup/.
    /// </summary>
    public enum PopupUINo
    {
        ShopPopup,
        CreaturePopup,
        FirstPurchaseEventPopup,
        GachaPayBackEventPopup,
        EvolutionDirectionPopup,
        FacebookFriendListPopup,
    }
}
