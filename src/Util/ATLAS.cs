using UnityEngine;

namespace Util
{
    /// <summary>
    /// Puts a sprite of an atlas on a UISprite.
    /// </summary>
    public class ATLAS
    {
        public const string ATLAS_PATH = "UIAtlas/";

        public static void ChangeAtlasWithSprite(UISprite sprite, string atlasName, string spriteName)
        {
            ChangeAtlasWithSprite(sprite, ATLAS_PATH, atlasName, spriteName);
        }

        /// <summary>
        /// The atlas is the prefab at path + atlasName.
        /// </summary>
        public static void ChangeAtlasWithSprite(UISprite sprite, string path, string atlasName, string spriteName)
        {
            sprite.atlas = (UIAtlas)Resources.Load(path + atlasName, typeof(UIAtlas));
            sprite.spriteName = spriteName;
        }
    }
}
