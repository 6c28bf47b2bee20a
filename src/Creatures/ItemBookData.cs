using System.Collections.Generic;

namespace Creatures
{
    /// <summary>
    /// The items the user has had, by table number.
    /// </summary>
    public class ItemBookData
    {
        private HashSet<int> _collectedItemNos = new HashSet<int>();

        public void SetItemBookData(List<int> itemBook)
        {
            _collectedItemNos.Clear();
            _collectedItemNos.UnionWith(itemBook);
        }

        public bool IsCollected(int itemNo)
        {
            return _collectedItemNos.Contains(itemNo);
        }
    }
}
