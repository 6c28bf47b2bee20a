/*
 * Handles the creature-book response by keeping the raw list on the user store and also passing it
 * to the book data object, which builds its own state from it.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequestCreatureCollection : RequestGameInfo
    {
        public RequestCreatureCollection(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_CREATURE_BOOK, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            GSingleton<StorageUser>.instance.creatureBookList = msg.creature_book;
            GSingleton<StorageUser>.instance.creatureBookData.SetCreatureBookData(msg.creature_book);
        }
    }
}
