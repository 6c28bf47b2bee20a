namespace Creatures
{
    /// <summary>
    /// The game's object layers, by the engine's layer number.
    /// </summary>
    public enum ObjectLayer
    {
        Dialog = 8,
    }
}
