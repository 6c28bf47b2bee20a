/*
 * Handles the daily retention reward response by copying two flags onto the user store: whether
 * the reward is enabled and whether it has been received.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequestGetDailyRetentionRewardInfo : RequestGameInfo
    {
        public RequestGetDailyRetentionRewardInfo(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_DAILY_RETENTION_REWARD_INFO, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            GSingleton<StorageUser>.instance.isDailyRetentionRewards = msg.enable_daily_retention_rewards;
            GSingleton<StorageUser>.instance.isReceivedDailyRetentionRewards = msg.received_daily_retention_rewards;
        }
    }
}
