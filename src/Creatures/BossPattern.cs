using System.Collections.Generic;
using System.IO;

namespace Creatures
{
    /// <summary>
    /// The order in which a boss uses its skills.
    /// </summary>
    public class BossPattern
    {
        private List<int> _patternDataList = new List<int>();

        /// <summary>
        /// Skill numbers in the order the boss uses them.
        /// </summary>
        public List<int> patternDataList { get { return _patternDataList; } }

        public void Save(BinaryWriter binWriter)
        {
            binWriter.Write(_patternDataList.Count);
            for (int i = 0; i < _patternDataList.Count; i++)
                binWriter.Write(_patternDataList[i]);
        }

        public void Load(BinaryReader binReader)
        {
            _patternDataList.Clear();
            int count = binReader.ReadInt32();
            for (int i = 0; i < count; i++)
                _patternDataList.Add(binReader.ReadInt32());
        }
    }
}
