namespace Creatures
{
    /// <summary>
    /// A tile object as the dungeon save keeps it: which object stands on which tile.
    /// </summary>
    public class TileObjectData
    {
        public int _tileId;
        public int _objectId;
    }
}
