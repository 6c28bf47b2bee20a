using System.Collections.Generic;

namespace Creatures
{
    /// <summary>
    /// The creatures the user has had, by table number.
    /// </summary>
    public class CreatureBookData
    {
        private HashSet<int> _collectedCreatureNos = new HashSet<int>();

        public void SetCreatureBookData(List<int> creatureBook)
        {
            _collectedCreatureNos.Clear();
            _collectedCreatureNos.UnionWith(creatureBook);
        }

        public bool IsCollected(int creatureNo)
        {
            return _collectedCreatureNos.Contains(creatureNo);
        }
    }
}
