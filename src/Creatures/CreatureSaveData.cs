/*
 * Snapshots one creature's battle state and moves it to and from a binary stream in separate
 * sections: index data, basic stats with the skill, three buff sets, and the ability index.
 * Initialize copies a live creature into the record, and the Write methods then serialize it; a
 * fresh record filled by the matching Read methods restores it. Each Read has to run at the same
 * point in the stream and keep the same field order as the Write it mirrors, because the stream
 * holds only raw values with no field tags. The static methods save and restore battle-wide values
 * on GameHandler.data, not on the record.
 */
using System.Collections.Generic;
using System.IO;
using Formation = creatures.CreatureLocationCategory_Type;

namespace Creatures
{
    /// <summary>
    /// One creature of a saved dungeon battle. The Write and Read pairs must keep the same order.
    /// </summary>
    public class CreatureSaveData
    {
        /// <summary>
        /// -1 stays when Initialize finds no creaturedata, and it is written that way.
        /// </summary>
        public int _creatureId = -1;
        public int _abilityIndex = -1;
        /// <summary>
        /// The record owns this object; Initialize copies values and lists into it rather than
        /// sharing the live creature's objects, so later changes in battle leave the snapshot as it
        /// was.
        /// </summary>
        public CreatureGameData _gameData = new CreatureGameData();
        public CreatureSkill _skill = new CreatureSkill();

        /// <summary>
        /// Copies the creature's battle state; null leaves an empty record for the Read calls.
        /// </summary>
        public void Initialize(CreatureActivatior creature)
        {
            if (creature == null)
                return;

            CreatureGameData gameData = creature.GetCreatureGameData();
            // Without creaturedata, both _creatureId and _abilityIndex keep -1.
            if (gameData.creaturedata != null)
            {
                _creatureId = gameData.creaturedata.creatureId;
                _abilityIndex = gameData.creaturedata.ability.abilityTableIndex;
            }

            _gameData.tableIndex = gameData.tableIndex;
            _gameData.formation = gameData.formation;
            _gameData.teamSide = gameData.teamSide;
            // Cloned so that moving the live creature does not change the saved tiles; a big
            // boss's tiles keep their order.
            _gameData.tileIndexArray = (int[])gameData.tileIndexArray.Clone();
            _gameData.hp = gameData.hp;
            _gameData.maxHP = gameData.maxHP;
            _gameData.attack = gameData.attack;
            _gameData.defense = gameData.defense;
            _gameData.elemental = gameData.elemental;
            _gameData.raceType = gameData.raceType;
            _gameData.classType = gameData.classType;
            // CopyBuff refills this record's own lists rather than pointing them at the live ones.
            CopyBuff(gameData.buffData, _gameData.buffData);
            CopyBuff(gameData.buffDataLeader, _gameData.buffDataLeader);
            CopyBuff(gameData.buffDataGuild, _gameData.buffDataGuild);

            CreatureSkill skill = creature.GetCreatureskill();
            _skill.skillNo = skill.skillNo;
            _skill.skillLevel = skill.skillLevel;
            _skill.upgradeLevel = skill.upgradeLevel;
            _skill.energy = skill.energy;
        }

        public void WriteIndexData(BinaryWriter binWriter)
        {
            binWriter.Write(_creatureId);
            binWriter.Write(_gameData.tableIndex);
            binWriter.Write((int)_gameData.formation);
            binWriter.Write((int)_gameData.teamSide);
            // The length goes first so ReadIndexData can size the array: one tile gives 2 ints
            // here, four tiles give 5.
            binWriter.Write(_gameData.tileIndexArray.Length);
            for (int i = 0; i < _gameData.tileIndexArray.Length; i++)
                binWriter.Write(_gameData.tileIndexArray[i]);
        }

        public void ReadIndexData(BinaryReader binReader)
        {
            _creatureId = binReader.ReadInt32();
            _gameData.tableIndex = binReader.ReadInt32();
            _gameData.formation = (Formation)binReader.ReadInt32();
            _gameData.teamSide = (TeamEnum)binReader.ReadInt32();
            // An array sized by the stored length replaces the default one-element array.
            _gameData.tileIndexArray = new int[binReader.ReadInt32()];
            for (int i = 0; i < _gameData.tileIndexArray.Length; i++)
                _gameData.tileIndexArray[i] = binReader.ReadInt32();
        }

        public void WriteBasicData(BinaryWriter binWriter)
        {
            // Eleven ints in all: four stats, three enums cast to int and four skill values, read
            // back in this same order by ReadBasicData.
            binWriter.Write(_gameData.hp);
            binWriter.Write(_gameData.maxHP);
            binWriter.Write(_gameData.attack);
            binWriter.Write(_gameData.defense);
            binWriter.Write((int)_gameData.elemental);
            binWriter.Write((int)_gameData.raceType);
            binWriter.Write((int)_gameData.classType);
            binWriter.Write(_skill.skillNo);
            binWriter.Write(_skill.skillLevel);
            binWriter.Write(_skill.upgradeLevel);
            binWriter.Write(_skill.energy);
        }

        public void ReadBasicData(BinaryReader binReader)
        {
            _gameData.hp = binReader.ReadInt32();
            _gameData.maxHP = binReader.ReadInt32();
            _gameData.attack = binReader.ReadInt32();
            _gameData.defense = binReader.ReadInt32();
            _gameData.elemental = (ElementalType)binReader.ReadInt32();
            _gameData.raceType = (RaceType)binReader.ReadInt32();
            _gameData.classType = (CreatureStatType)binReader.ReadInt32();
            _skill.skillNo = binReader.ReadInt32();
            _skill.skillLevel = binReader.ReadInt32();
            _skill.upgradeLevel = binReader.ReadInt32();
            _skill.energy = binReader.ReadInt32();
        }

        public void WriteBuffData(BinaryWriter binWriter)
        {
            // The order is own, leader, guild, and ReadBuffData must keep it or each set lands on
            // the wrong source.
            WriteBuff(binWriter, _gameData.buffData);
            WriteBuff(binWriter, _gameData.buffDataLeader);
            WriteBuff(binWriter, _gameData.buffDataGuild);
        }

        public void ReadBuffData(BinaryReader binReader)
        {
            ReadBuff(binReader, _gameData.buffData);
            ReadBuff(binReader, _gameData.buffDataLeader);
            ReadBuff(binReader, _gameData.buffDataGuild);
        }

        public void WriteAbilityState(BinaryWriter binWriter)
        {
            // -1 when Initialize found no creaturedata.
            binWriter.Write(_abilityIndex);
        }

        public void ReadAbilityState(BinaryReader binReader)
        {
            _abilityIndex = binReader.ReadInt32();
        }

        /// <summary>
        /// Whether a friend's creature joined the battle.
        /// </summary>
        public static void WriteFriendCreature(BinaryWriter binWriter)
        {
            // A single bool, which ReadFriendCreature reads back with ReadBoolean at the same
            // point in the stream.
            binWriter.Write(GameHandler.data.isFriendJoinCombat);
        }

        public static void ReadFriendCreature(BinaryReader binReader)
        {
            GameHandler.data.isFriendJoinCombat = binReader.ReadBoolean();
        }

        /// <summary>
        /// The skills of the buffs bought for the battle.
        /// </summary>
        public static void WriteUserBuffSkillIdList(BinaryWriter binWriter)
        {
            List<int> buffSkillIdList = GameHandler.data.userBuffSkillIdList;
            // The count comes first, then each id, so an empty list writes a single 0.
            binWriter.Write(buffSkillIdList.Count);
            for (int i = 0; i < buffSkillIdList.Count; i++)
                binWriter.Write(buffSkillIdList[i]);
        }

        public static void ReadUserBuffSkillIdList(BinaryReader binReader)
        {
            List<int> buffSkillIdList = GameHandler.data.userBuffSkillIdList;
            // The shared list is cleared first, so reading it twice replaces the ids instead of
            // appending duplicates.
            buffSkillIdList.Clear();
            int count = binReader.ReadInt32();
            for (int i = 0; i < count; i++)
                buffSkillIdList.Add(binReader.ReadInt32());
        }

        static void CopyBuff(CreatureBuffData source, CreatureBuffData target)
        {
            // Clear then AddRange copies the ids, so target ends with its own list holding
            // source's values.
            target._buffSkillIdList.Clear();
            target._buffSkillIdList.AddRange(source._buffSkillIdList);
            target._damageReduceRatio = source._damageReduceRatio;
            target._skillDamageIncreaseMulti = source._skillDamageIncreaseMulti;
            target._healInterruptRatio = source._healInterruptRatio;
            target._reduceLvValue = source._reduceLvValue;
        }

        static void WriteBuff(BinaryWriter binWriter, CreatureBuffData buffData)
        {
            // Each set is an int count, the ids, three floats and an int; a set with 2 buff ids
            // takes 4 + 8 + 12 + 4 = 28 bytes.
            binWriter.Write(buffData._buffSkillIdList.Count);
            for (int i = 0; i < buffData._buffSkillIdList.Count; i++)
                binWriter.Write(buffData._buffSkillIdList[i]);
            binWriter.Write(buffData._damageReduceRatio);
            binWriter.Write(buffData._skillDamageIncreaseMulti);
            binWriter.Write(buffData._healInterruptRatio);
            binWriter.Write(buffData._reduceLvValue);
        }

        static void ReadBuff(BinaryReader binReader, CreatureBuffData buffData)
        {
            // Cleared first, so reading into a record that already holds buffs replaces them
            // instead of appending.
            buffData._buffSkillIdList.Clear();
            int count = binReader.ReadInt32();
            for (int i = 0; i < count; i++)
                buffData._buffSkillIdList.Add(binReader.ReadInt32());
            buffData._damageReduceRatio = binReader.ReadSingle();
            buffData._skillDamageIncreaseMulti = binReader.ReadSingle();
            buffData._healInterruptRatio = binReader.ReadSingle();
            buffData._reduceLvValue = binReader.ReadInt32();
        }
    }
}
