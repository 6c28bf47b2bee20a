namespace Creatures
{
    /// <summary>
    /// An arena hot-time event: its bonuses in percent and its time in Unix seconds.
    /// </summary>
    public class PvPHotTimeEvent
    {
        public int ladderBonus;
        public int goldBonus;
        public int cpBonus;
        public int bpBonus;
        public int startTime;
        public int endTime;
        public bool isActive;
    }
}
