/*
 * Handles the my-guild-info response by handing its guild info field to the user store's
 * SetGuildData during the startup request chain.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequestGetMyGuildInfo : RequestGameInfo
    {
        public RequestGetMyGuildInfo(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_MY_GUILD_INFO, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            GSingleton<StorageUser>.instance.SetGuildData(msg.my_guild_info);
        }
    }
}
