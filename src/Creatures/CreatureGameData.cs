using Formation = creatures.CreatureLocationCategory_Type;

namespace Creatures
{
    /// <summary>
    /// A creature's state in a battle: its side, slot, stats, board tiles and buffs.
    /// </summary>
    public class CreatureGameData
    {
        public int tableIndex = -1;
        public CreatureData creaturedata;
        public TeamEnum teamSide = TeamEnum.None;
        public Formation formation = Formation.None;
        public ElementalType elemental = ElementalType.None;
        public RaceType raceType = RaceType.None;
        public CreatureStatType classType = CreatureStatType.None;
        public int hp;
        public int maxHP;
        public int attack;
        public int defense;
        /// <summary>
        /// The tiles it stands on: one for a creature, four (a 2x2 block, first tile top-left)
        /// for a big boss.
        /// </summary>
        public int[] tileIndexArray = new int[] { -1 };
        /// <summary>
        /// True while it stands on a tile of the element it is weak against.
        /// </summary>
        public bool isOppositeElemental;
        public CreatureBuffData buffData = new CreatureBuffData();
        public CreatureBuffData buffDataLeader = new CreatureBuffData();
        public CreatureBuffData buffDataGuild = new CreatureBuffData();
    }
}
