namespace Creatures
{
    /// <summary>
    /// An event on a region: its bonuses in percent and its time in Unix seconds.
    /// </summary>
    public class EventRegion
    {
        public int regionIndex;
        public int apBonus;
        public int expBonus;
        public int goldBonus;
        public int dropBonus;
        public int crystalBonus;
        public long startTime;
        public long endTime;
    }
}
