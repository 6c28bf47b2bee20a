/*
 * Handles the new-mark list response by passing the whole response to the user store's
 * SetNewMarkInfo.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequsetNewMark : RequestGameInfo
    {
        public RequsetNewMark(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_NEW_MARK_LIST, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            GSingleton<StorageUser>.instance.SetNewMarkInfo(msg);
        }
    }
}
