/*
 * Handles the main quest progress response by passing the whole response to the user store, which
 * sets the guide mission state from it.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequestGetMainQuestProgress : RequestGameInfo
    {
        public RequestGetMainQuestProgress(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_MAIN_QUEST_PROGRESS, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            GSingleton<StorageUser>.instance.SetGuideMisstionState(msg);
        }
    }
}
