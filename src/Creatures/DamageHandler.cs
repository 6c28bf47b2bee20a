using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Shows damage numbers on the board.
    /// </summary>
    public class DamageHandler : MonoBehaviour
    {
        /// <summary>
        /// How long a skill's damage numbers take to show: one showTime for each hit.
        /// </summary>
        public float GetShowSkillDamageTime(int skillId, float showTime)
        {
            return TableCreatureSkill.GetMultiHitCount(skillId) * showTime;
        }
    }
}
