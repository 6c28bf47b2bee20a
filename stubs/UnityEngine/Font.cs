// Stand-in for Unity's Font: a named dynamic font whose texture holds the characters asked of it; a request that adds characters rebuilds the texture and raises textureRebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Font : Object
    {
        readonly HashSet<char> _charactersInTexture = new HashSet<char>();

        public static event Action<Font> textureRebuilt;

        public Font() { }

        /// <summary>Puts the characters into the font's texture; when any was missing, the texture is rebuilt.</summary>
        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            bool isRebuilt = false;
            foreach (char c in characters ?? "")
                isRebuilt |= _charactersInTexture.Add(c);
            if (isRebuilt && textureRebuilt != null) textureRebuilt(this);
        }
    }
}
