using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The shop window: the store items of one category, each with its buy button, which buys the
    /// shop item that sells it through PurchaseManager.
    /// </summary>
    public class ShopPopup : PopupBase
    {
        private GameObject _list;
        private GameObject _itemTemplate;

        public enum Parts
        {
            List = 0,
            ItemTemplate = 1,
        }

        public override void OnInitialize()
        {
            _list = GetPart<GameObject>(Parts.List);
            _itemTemplate = GetPart<GameObject>(Parts.ItemTemplate);
        }

        /// <summary>
        /// Lists the store items whose store type is the category, in table order.
        /// </summary>
        public void OpenPopup(ShopCategory category, bool isIndependent)
        {
            base.OpenPopup(isIndependent);
            UI.RemoveAllChildObject(_list);

            foreach (KeyValuePair<int, TableStoreInfoData> storeItem in TableStoreInfo.GetSheet())
            {
                if (storeItem.Value.storeType != category)
                    continue;
                GameObject item = Instantiate(_itemTemplate, _list.transform);
                item.name = "Item_" + storeItem.Key;
                item.SetActive(true);
                item.transform.Find("Label_Name").GetComponent<UILabel>().text = TableStoreInfo.GetName(storeItem.Key);
                item.transform.Find("Label_Description").GetComponent<UILabel>().text = TableStoreInfo.GetDescription(storeItem.Key);
                int shopTableId = TableShop.GetShopTableId(storeItem.Key);
                EventDelegate.Add(item.transform.Find("Button_Buy").GetComponent<UIButton>().onClick, () => GSingleton<PurchaseManager>.instance.PurchaseGood(shopTableId, 0, 0));
            }
        }
    }
}
