/*
 * Rebuilds the user's creature inventory from the server's creature list, as one of the loading
 * scene's start-up requests.
 */
using creatures;

namespace Creatures
{
    /// <summary>
    /// The creatures the user owns.
    /// </summary>
    public class RequestCreatureList : RequestGameInfo
    {
        public RequestCreatureList(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_CREATURE_LIST, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            StorageUser storageUser = GSingleton<StorageUser>.instance;
            // Runs even on an error reply, since ReceiveResponse calls it whatever the error code;
            // clearing first leaves only this reply's creatures, keyed by creatureId.
            storageUser.invenCreatures.Clear();
            for (int i = 0; i < msg.creature_list.Count; i++)
            {
                CreatureData creatureData = new CreatureData(msg.creature_list[i]);
                storageUser.invenCreatures.Add(creatureData.creatureId, creatureData);
            }
        }
    }
}
