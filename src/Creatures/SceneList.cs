namespace Creatures
{
    /// <summary>
    /// The game's scenes, by their scene names.
    /// </summary>
    public enum SceneList
    {
        None,
        Title,
        Loading,
        Prologue,
        Create,
        Contents,
        Dungeon,
    }
}
