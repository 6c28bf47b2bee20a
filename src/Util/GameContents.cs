using Creatures;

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
