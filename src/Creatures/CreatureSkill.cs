namespace Creatures
{
    /// <summary>
    /// A creature's skill in battle: its number, levels and charged energy.
    /// </summary>
    public class CreatureSkill
    {
        public int skillNo = -1;
        public int skillLevel = 1;
        public int upgradeLevel;
        public int energy;

        /// <summary>
        /// True once the energy reaches the skill's maximum.
        /// </summary>
        public bool IsFullEnergy()
        {
            return skillNo != -1 && energy >= TableCreatureSkill.GetMaxEnergy(skillNo);
        }
    }
}
