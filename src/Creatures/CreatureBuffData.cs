using System.Collections.Generic;

namespace Creatures
{
    /// <summary>
    /// The buff values on a creature from one source (its own buffs, the leader's, the guild's).
    /// </summary>
    public class CreatureBuffData
    {
        public List<int> _buffSkillIdList = new List<int>();
        public float _damageReduceRatio;
        public float _skillDamageIncreaseMulti;
        public float _healInterruptRatio;
        public int _reduceLvValue;
    }
}
