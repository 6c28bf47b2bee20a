namespace Creatures
{
    /// <summary>
    /// The sprite names of the game's icons.
    /// </summary>
    public class UIFindFileName
    {
        /// <summary>
        /// e.g. icon_element_fire; icon_element_none for no element.
        /// </summary>
        public static string GetElementalIconFileName(ElementalType elemental)
        {
            return "icon_element_" + elemental.ToString().ToLower();
        }
    }
}
