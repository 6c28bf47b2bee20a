/*
 * Handles the welcome reward response: it stores the reward day count and per-day received flags,
 * works out whether every reward was received, and sets the new-user welcome popup flag.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequestGetWelcomeRewardInfo : RequestGameInfo
    {
        public RequestGetWelcomeRewardInfo(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_WELCOME_REWARD_INFO, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            GSingleton<StorageUser>.instance.welcome_reward_days = msg.welcome_reward_days;

            GSingleton<StorageUser>.instance.welcome_reward_receiveFlagList.Clear();
            GSingleton<StorageUser>.instance.welcome_reward_receiveFlagList.AddRange(msg.received_welcome_rewards);

            // Starts true and any false flag clears it, so flags [true, false, true] give false,
            // and an empty flag list leaves it true.
            GSingleton<StorageUser>.instance.isReceivedAllRewards = true;
            for (int i = 0; i < GSingleton<StorageUser>.instance.welcome_reward_receiveFlagList.Count; i++)
            {
                if (GSingleton<StorageUser>.instance.welcome_reward_receiveFlagList[i] == false)
                {
                    GSingleton<StorageUser>.instance.isReceivedAllRewards = false;
                }
            }

            // The popup is shown only on the day's first login while some reward is still
            // unclaimed; every other case sets the flag false.
            if (GSingleton<StorageUser>.instance.isTodayFirstLogin == true)
            {
                if (GSingleton<StorageUser>.instance.isReceivedAllRewards == true)
                {
                    GSingleton<DirectionFlags>.instance.isNewUserWelcomePopup = false;
                    return;
                }

                GSingleton<DirectionFlags>.instance.isNewUserWelcomePopup = true;
            }
            else
            {
                GSingleton<DirectionFlags>.instance.isNewUserWelcomePopup = false;
            }
        }
    }
}
