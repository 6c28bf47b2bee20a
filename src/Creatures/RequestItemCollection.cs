/*
 * Handles the item-book response by storing the raw list on the user store and passing it to the
 * item book data object to build its own state.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequestItemCollection : RequestGameInfo
    {
        public RequestItemCollection(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_ITEM_BOOK, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            GSingleton<StorageUser>.instance.itemBookList = msg.item_book;
            GSingleton<StorageUser>.instance.itemBookData.SetItemBookData(msg.item_book);
        }
    }
}
