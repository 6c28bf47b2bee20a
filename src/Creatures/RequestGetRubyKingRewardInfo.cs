/*
 * Handles the ruby-king event reward response: it replaces the stored reward list with the
 * response's list and copies the event start and end times onto the user store.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequestGetRubyKingRewardInfo : RequestGameInfo
    {
        public RequestGetRubyKingRewardInfo(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_RUBY_KING_EVENT_REWARD_INFO, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            // Clearing before AddRange makes a repeated response replace the list instead of
            // appending to it.
            GSingleton<StorageUser>.instance.rubyKingRewardDataList.Clear();
            GSingleton<StorageUser>.instance.rubyKingRewardDataList.AddRange(msg.ruby_king_reward_list);

            GSingleton<StorageUser>.instance.rubyKingEvent_StartTime = msg.ruby_king_event_start_time;
            GSingleton<StorageUser>.instance.rubyKingEvent_EndTime = msg.ruby_king_event_end_time;
        }
    }
}
