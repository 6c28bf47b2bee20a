using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The colours the screens use.
    /// </summary>
    public class UIColor
    {
        /// <summary>
        /// The colour of an element; white for none.
        /// </summary>
        public static Color GetUIColor(ElementalType elemental)
        {
            switch (elemental)
            {
                case ElementalType.Fire: return new Color(1f, 0.35f, 0.2f);
                case ElementalType.Water: return new Color(0.25f, 0.55f, 1f);
                case ElementalType.Forest: return new Color(0.3f, 0.8f, 0.3f);
                case ElementalType.Light: return new Color(1f, 0.9f, 0.4f);
                case ElementalType.Dark: return new Color(0.6f, 0.3f, 0.8f);
            }
            return Color.white;
        }
    }
}
