using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The main view's top bar: the user's gold and gem.
    /// </summary>
    public class TopUserInfo : MonoBehaviour
    {
        public UILabel _labelGold;
        public UILabel _labelGem;

        void Awake()
        {
            ContentsViewBase._topUserInfo = this;
        }

        void Start()
        {
            RefreshData(new ItemType[0]);
        }

        /// <summary>
        /// Shows the user's gold and gem, whichever item types changed.
        /// </summary>
        public void RefreshData(ItemType[] changedTypes)
        {
            StorageUser user = GSingleton<StorageUser>.instance;
            _labelGold.text = user.gold.ToString();
            _labelGem.text = user.gem.ToString();
        }
    }
}
