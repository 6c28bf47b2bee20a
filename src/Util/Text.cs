using System;
using System.Text;
using Creatures;
using UnityEngine;

namespace Util
{
    /// <summary>
    /// Text helpers.
    /// </summary>
    public class Text
    {
        private static string[] _forbiddenWords;

        /// <summary>
        /// The parts joined into one string.
        /// </summary>
        public static string StringFormat(params object[] parts)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object part in parts)
                sb.Append(part);
            return sb.ToString();
        }

        /// <summary>
        /// True when the text holds a word of the ForbiddenWords resource, whatever its case.
        /// </summary>
        public static bool IsContainForbiddenWords(string text)
        {
            if (_forbiddenWords == null)
            {
                TextAsset file = (TextAsset)ResourceLoader.LoadResource("ForbiddenWords", typeof(TextAsset));
                _forbiddenWords = file.text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            }

            foreach (string word in _forbiddenWords)
            {
                if (text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
            }
            return false;
        }
    }
}
