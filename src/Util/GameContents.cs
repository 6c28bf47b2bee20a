using Creatures;
using UnityEngine;

namespace Util
{
    /// <summary>
    /// Game texts put together from the tables.
    /// </summary>
    public class GameContents
    {
        /// <summary>
        /// The item's name in its grade's colour, as an NGUI colour tag.
        /// </summary>
        public static string GetItemGradeColorName(int tableIndex)
        {
            return "[" + GetGradeColorCode(TableCreatureItem.GetItemGradeType(tableIndex)) + "]" + TableCreatureItem.GetName(tableIndex) + "[-]";
        }

        /// <summary>
        /// The creature's name in the colour of its rarity, as an NGUI colour tag.
        /// </summary>
        public static string GetCreatureGradeColorName(int creatureNo)
        {
            TableCreatureData creatureData = TableCreature.GetData(creatureNo);
            return "[" + GetGradeColorCode((CreatureItemGrade)Mathf.Clamp(creatureData.rarity - 1, 1, 4)) + "]" + creatureData.name + "[-]";
        }

        public static string GetOneStarImgName(Transform star)
        {
            return GetOneStarImgName(star, 0);
        }

        /// <summary>
        /// Puts the star for the transcendence level on the star's sprite: icon_star, or
        /// icon_star_transcend_N.
        /// </summary>
        public static string GetOneStarImgName(Transform star, int transcendenceLevel)
        {
            string spriteName = (transcendenceLevel > 0) ? "icon_star_transcend_" + transcendenceLevel : "icon_star";
            UISprite sprite = star.GetComponent<UISprite>();
            if (sprite != null)
                sprite.spriteName = spriteName;
            return spriteName;
        }

        static string GetGradeColorCode(CreatureItemGrade grade)
        {
            switch (grade)
            {
                case CreatureItemGrade.Rare: return "4fa3ff";
                case CreatureItemGrade.Hero: return "b05cff";
                case CreatureItemGrade.Legend: return "ff9a2e";
            }
            return "ffffff";
        }
    }
}
