/*
 * Writes the list of field skill ids to a binary stream as a count followed by each id, and loads
 * it back in the same order, replacing what the list held.
 */
using System.Collections.Generic;
using System.IO;

namespace Creatures
{
    /// <summary>
    /// The field skills the player may build in this dungeon.
    /// </summary>
    public class FieldSkillSet
    {
        public List<int> _fieldSkillIdList = new List<int>();

        public void SaveFieldSkill(BinaryWriter binWriter)
        {
            binWriter.Write(_fieldSkillIdList.Count);
            for (int i = 0; i < _fieldSkillIdList.Count; i++)
                binWriter.Write(_fieldSkillIdList[i]);
        }

        public void LoadFieldskill(BinaryReader binReader)
        {
            _fieldSkillIdList.Clear();
            // The count comes first, so the ids [3, 7] are stored as 2, 3, 7.
            int count = binReader.ReadInt32();
            for (int i = 0; i < count; i++)
                _fieldSkillIdList.Add(binReader.ReadInt32());
        }

        public void Dispose()
        {
            _fieldSkillIdList.Clear();
        }
    }
}
