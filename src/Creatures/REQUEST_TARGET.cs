namespace Creatures
{
    /// <summary>
    /// The server a start-up request goes to.
    /// </summary>
    public enum REQUEST_TARGET
    {
        GAME,
    }
}
