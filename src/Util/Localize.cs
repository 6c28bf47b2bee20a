using System;
using Creatures;

namespace Util
{
    /// <summary>
    /// Localized texts, and the game's languages by name.
    /// </summary>
    public class Localize
    {
        /// <summary>
        /// The key's text with the values in its places ({0}, {1}, ...).
        /// </summary>
        public static string GetLocalizeText(string key, params object[] values)
        {
            return string.Format(Localization.Get(key), values);
        }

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
