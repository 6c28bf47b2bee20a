using UnityEngine;

namespace Util
{
    /// <summary>
    /// Puts a sprite of an atlas on a UISprite.
    /// </summary>
    public class ATLAS
    {
        public const string ATLAS_PATH = "UIAtlas/";

        public static bool ChangeAtlasWithSprite(UISprite sprite, string atlasName, string spriteName)
        {
            return ChangeAtlasWithSprite(sprite, ATLAS_PATH, atlasName, spriteName);
        }

        /// <summary>
        /// The atlas is the prefab at path + atlasName. False, with the sprite left as it was,
        /// when there is no such atlas.
        /// </summary>
        public static bool ChangeAtlasWithSprite(UISprite sprite, string path, string atlasName, string spriteName)
        {
            UIAtlas atlas = (UIAtlas)Resources.Load(path + atlasName, typeof(UIAtlas));
            if (atlas == null)
                return false;
            sprite.atlas = atlas;
            sprite.spriteName = spriteName;
            return true;
        }
    }
}
