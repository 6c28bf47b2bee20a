using System;
using Creatures;

namespace Util
{
    /// <summary>
    /// The game's languages by name.
    /// </summary>
    public class Localize
    {
        /// <summary>
        /// The language of that name; Korean, the game's first language, for an empty or unknown
        /// one.
        /// </summary>
        public static Language GetLanguageEnum(string language)
        {
            Language found;
            if (Enum.TryParse(language, out found) && found != Language.None)
                return found;
            return Language.Korean;
        }
    }
}
