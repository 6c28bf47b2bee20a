namespace Creatures
{
    /// <summary>
    /// An item's basic stat at its level and plus level, from the creature item table.
    /// </summary>
    public class ItemBasicOption
    {
        private int _tableIndex = -1;
        private int _level = 1;
        private int _plusLevel = 0;
        private int _value = 0;

        public ItemBasicOption(int tableIndex, int level, int plusLevel)
        {
            Refresh(tableIndex, level, plusLevel);
        }

        public int tableIndex { get { return _tableIndex; } }
        public int level { get { return _level; } }
        public int plusLevel { get { return _plusLevel; } }
        public int value { get { return _value; } }

        /// <summary>
        /// value = baseValue + (level - 1) * levelIncrease + plusLevel * plusIncrease. For example,
        /// base 10, +2 a level and +5 a plus level give 10 + 2 * 2 + 1 * 5 = 19 at level 3, plus 1.
        /// </summary>
        public void Refresh(int tableIndex, int level, int plusLevel)
        {
            _tableIndex = tableIndex;
            _level = level;
            _plusLevel = plusLevel;

            _value = TableCreatureItem.GetBaseValue(tableIndex)
                   + (level - 1) * TableCreatureItem.GetLevelIncrease(tableIndex)
                   + plusLevel * TableCreatureItem.GetPlusIncrease(tableIndex);
        }
    }
}
