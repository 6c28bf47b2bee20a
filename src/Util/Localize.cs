using UnityEngine;

namespace Util
{
    /// <summary>
    /// Localized texts.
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
    }
}
