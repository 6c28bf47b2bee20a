namespace Creatures
{
    /// <summary>
    /// One reward dropped in a dungeon: its kind and table number.
    /// </summary>
    public class DungeonDropData
    {
        public ItemType _itemtype;
        public int _tableIndex;
    }
}
