namespace Creatures
{
    /// <summary>
    /// The side of the point a tooltip opens on.
    /// </summary>
    public enum ToolTipAlign
    {
        Left,
        Right,
    }
}
