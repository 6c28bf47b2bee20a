namespace Creatures
{
    /// <summary>
    /// One ability row of the ability table, as carried by an item or a creature.
    /// </summary>
    public class AbilityData
    {
        private int _abilityTableIndex = -1;

        public AbilityData(int abilityIndex)
        {
            Refresh(abilityIndex);
        }

        public int abilityTableIndex { get { return _abilityTableIndex; } }

        public void Refresh(int abilityIndex)
        {
            _abilityTableIndex = abilityIndex;
        }

        /// <summary>
        /// The ability's base ratio when it changes type and applies to race and elemental; 0
        /// otherwise, and 0 for an index of 0 or less, which is no ability. A target race or element
        /// of None applies to every race or element.
        /// </summary>
        public float GetAbilityValue(AbilityType type, RaceType race, ElementalType elemental)
        {
            if (_abilityTableIndex <= 0) return 0f;
            if (TableAbility.GetAbility(_abilityTableIndex) != type) return 0f;

            RaceType targetRace = TableAbility.GetTargetRace(_abilityTableIndex);
            if (targetRace != RaceType.None && targetRace != race) return 0f;

            ElementalType targetElemental = TableAbility.GetTargetElemental(_abilityTableIndex);
            if (targetElemental != ElementalType.None && targetElemental != elemental) return 0f;

            return TableAbility.GetBaseRatio(_abilityTableIndex);
        }
    }
}
