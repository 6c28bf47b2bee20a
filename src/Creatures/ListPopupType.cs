namespace Creatures
{
    /// <summary>
    /// The rows a list popup shows; each is the prefab of its name under UI/SimpleInfo/.
    /// </summary>
    public enum ListPopupType
    {
        FacebookFriendSimpleInfo,
    }
}
