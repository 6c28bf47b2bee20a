namespace Creatures
{
    /// <summary>
    /// What clears a new mark: opening its menu, or the server's list.
    /// </summary>
    public enum MARK_TYPE
    {
        NONE,
        DISABLE_BY_OPEN,
        DISABLE_BY_PACKET,
    }
}
