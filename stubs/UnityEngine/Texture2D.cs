// Stand-in for Unity's Texture2D: a size with no pixels; packing textures lays out their sizes in an atlas.
using System;

namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        internal Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>A small white texture: 4 by 4.</summary>
        public static Texture2D whiteTexture { get; } = new Texture2D(4, 4);

        /// <summary>
        /// This texture becomes the atlas of the textures, laid out in rows in the order given, left to right and bottom to
        /// top, with the padding between them: as wide as the power of two that holds their area (and the widest), as high
        /// as the power of two that holds the rows. Returns each texture's place in it, in 0 to 1. There are no pixels to copy.
        /// </summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding)
        {
            int area = 0, widest = 1;
            foreach (Texture2D texture in textures)
            {
                area += (texture.width + padding) * (texture.height + padding);
                widest = Math.Max(widest, texture.width);
            }
            int atlasWidth = PowerOfTwo(Math.Max(widest, (int)Math.Ceiling(Math.Sqrt(area))));
            Rect[] places = new Rect[textures.Length];
            int x = 0, y = 0, rowHeight = 0;
            for (int i = 0; i < textures.Length; i++)
            {
                if (x > 0 && x + textures[i].width > atlasWidth)
                {
                    x = 0;
                    y += rowHeight + padding;
                    rowHeight = 0;
                }
                places[i] = new Rect(x, y, textures[i].width, textures[i].height);
                x += textures[i].width + padding;
                rowHeight = Math.Max(rowHeight, textures[i].height);
            }
            width = atlasWidth;
            height = PowerOfTwo(y + rowHeight);
            for (int i = 0; i < places.Length; i++)
                places[i] = new Rect(places[i].x / width, places[i].y / height, places[i].width / width, places[i].height / height);
            return places;
        }

        static int PowerOfTwo(int size)
        {
            int power = 1;
            while (power < size) power *= 2;
            return power;
        }
    }
}
