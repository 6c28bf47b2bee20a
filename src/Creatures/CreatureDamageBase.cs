namespace Creatures
{
    /// <summary>
    /// Damage rules shared by attacks and skills.
    /// </summary>
    public class CreatureDamageBase
    {
        public const float ELEMENTAL_ADVANTAGE_RATE = 1.5f;
        public const float ELEMENTAL_DISADVANTAGE_RATE = 0.75f;

        /// <summary>
        /// The damage rate of an attack of one element on another: fire beats forest, forest beats
        /// water, water beats fire, and light and dark beat each other. Anything else is 1.
        /// </summary>
        public static float GetElementalRate(ElementalType attackElemental, ElementalType defenseElemental)
        {
            if (IsStrongAgainst(attackElemental, defenseElemental))
                return ELEMENTAL_ADVANTAGE_RATE;
            if (attackElemental != defenseElemental && IsStrongAgainst(defenseElemental, attackElemental))
                return ELEMENTAL_DISADVANTAGE_RATE;
            return 1f;
        }

        static bool IsStrongAgainst(ElementalType attackElemental, ElementalType defenseElemental)
        {
            switch (attackElemental)
            {
                case ElementalType.Fire: return defenseElemental == ElementalType.Forest;
                case ElementalType.Forest: return defenseElemental == ElementalType.Water;
                case ElementalType.Water: return defenseElemental == ElementalType.Fire;
                case ElementalType.Light: return defenseElemental == ElementalType.Dark;
                case ElementalType.Dark: return defenseElemental == ElementalType.Light;
            }
            return false;
        }
    }
}
