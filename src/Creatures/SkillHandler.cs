namespace Creatures
{
    /// <summary>
    /// The battle's skill handler: the skill rules of SkillHandlerFunc, and buffs put on
    /// creatures.
    /// </summary>
    public class SkillHandler : SkillHandlerFunc
    {
        /// <summary>
        /// Puts a buff skill's value on the target: leader and guild skills into their own
        /// records, any other into the creature's. The caster may be null, for a bought buff.
        /// </summary>
        public void AddBuffSkillValue(CreatureActivatior caster, CreatureActivatior target, int skillId)
        {
            CreatureGameData gameData = target.GetCreatureGameData();
            CreatureBuffData buffData = gameData.buffData;
            switch (TableCreatureSkill.GetActivePoint(skillId))
            {
                case ActiveType.Leader: buffData = gameData.buffDataLeader; break;
                case ActiveType.GuildBuff: buffData = gameData.buffDataGuild; break;
            }

            buffData._buffSkillIdList.Add(skillId);
            switch (TableCreatureSkill.GetSecondaryType(skillId))
            {
                case SkillSecondaryType.ReduceLvValue:
                    buffData._reduceLvValue += TableCreatureSkill.GetValue(skillId);
                    break;
                case SkillSecondaryType.DamageReduceRatio:
                    buffData._damageReduceRatio += TableCreatureSkill.GetRatio(skillId);
                    break;
                case SkillSecondaryType.SkillDamageIncreaseMulti:
                    buffData._skillDamageIncreaseMulti += TableCreatureSkill.GetMulti(skillId);
                    break;
                case SkillSecondaryType.HealInterruptRatio:
                    buffData._healInterruptRatio += TableCreatureSkill.GetRatio(skillId);
                    break;
            }
        }
    }
}
