namespace Creatures
{
    /// <summary>
    /// Where the friend list comes from.
    /// </summary>
    public enum FriendListType
    {
        FACEBOOK_FRIEND_TYPE,
        GUILD_FRIEND_TYPE,
    }
}
