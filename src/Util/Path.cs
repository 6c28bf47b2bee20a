namespace Util
{
    /// <summary>
    /// Where the game's resources are.
    /// </summary>
    public class Path
    {
        public static string GetEffectNGUIPath()
        {
            return "EffectNGUI/";
        }

        public static string GetEffectNGUIPrefabName(string name)
        {
            return GetEffectNGUIPrefabName(name, false);
        }

        /// <summary>
        /// The high-resolution prefab's name ends in _HD.
        /// </summary>
        public static string GetEffectNGUIPrefabName(string name, bool isHD)
        {
            return isHD ? name + "_HD" : name;
        }
    }
}
