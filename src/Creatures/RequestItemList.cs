/*
 * Rebuilds the user's item inventory from the server's item list, as one of the loading scene's
 * start-up requests.
 */
using creatures;

namespace Creatures
{
    /// <summary>
    /// The items the user owns.
    /// </summary>
    public class RequestItemList : RequestGameInfo
    {
        public RequestItemList(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_ITEM_LIST, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            StorageUser storageUser = GSingleton<StorageUser>.instance;
            // Clearing first drops items stored by an earlier load, so the inventory holds only
            // this reply's items, keyed by itemId.
            storageUser.invenItems.Clear();
            for (int i = 0; i < msg.item_list.Count; i++)
            {
                ItemData itemData = new ItemData(msg.item_list[i]);
                storageUser.invenItems.Add(itemData.itemId, itemData);
            }
        }
    }
}
