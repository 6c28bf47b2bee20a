/*
 * Handles the contents-control response during game-info loading: it passes the on/off settings to
 * the user store, then sets the scene loader's one-time-request flag so the entry action can run.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequestContentsOnOff : RequestGameInfo
    {
        public RequestContentsOnOff(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_CONTENTS_CONTROL, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            GSingleton<StorageUser>.instance.contentsOnOff.SetContentsOnOff(msg.contents_control);
            // 게임 진입시 컨텐츠 온오프정보에 따라 1회 동작함.
            SceneLoader._isOneTimeRequest = true;
        }
    }
}
