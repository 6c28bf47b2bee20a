/*
 * Holds one owned creature's ids, level, transcendence level, type and ability, all fixed when it
 * is built and read through getter-only properties. The server-record constructor chains to the
 * four-argument one, which looks the ability up in the creature table, and only then copies the
 * transcendence level.
 */
namespace Creatures
{
    /// <summary>
    /// A creature the user owns.
    /// </summary>
    public class CreatureData
    {
        private int _creatureId = -1;
        private int _tableIndex = -1;
        private int _level = 1;
        private int _transcendenceLevel;
        private CreatureType _creatureType = CreatureType.None;
        private AbilityData _ability;

        public CreatureData(creatures.Creature data)
            : this(data.creature_id, data.creature_data_id, data.level, CreatureType.None)
        {
            // Set after the chained constructor has run; a creature built with the four-argument
            // constructor keeps 0.
            _transcendenceLevel = data.transcendence_level;
        }

        /// <summary>
        /// The ability comes from the creature table; a creature without one gets an empty
        /// ability that adds nothing.
        /// </summary>
        public CreatureData(int creatureId, int tableIndex, int level, CreatureType creatureType)
        {
            _creatureId = creatureId;
            _tableIndex = tableIndex;
            _level = level;
            _creatureType = creatureType;
            // The ability number is read from the table row at tableIndex, so the row is looked up
            // before any ability exists.
            _ability = new AbilityData(TableCreature.GetData(tableIndex).abilityNo);
        }

        public int creatureId { get { return _creatureId; } }
        public int tableIndex { get { return _tableIndex; } }
        public int level { get { return _level; } }
        public int transcendenceLevel { get { return _transcendenceLevel; } }
        public CreatureType creatureType { get { return _creatureType; } }
        public AbilityData ability { get { return _ability; } }
    }
}
