/*
 * Rebuilds three event lists in the dungeon store from the event-regions response: hot-time
 * regions, currently active regions and PvP hot-time events. Each list is cleared first, then
 * refilled with new client objects whose fields are copied one by one from the response entries.
 * The response entries themselves are not stored. An empty source list leaves its target list
 * empty.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequsetEventRegions : RequestGameInfo
    {
        public RequsetEventRegions(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_EVENT_REGIONS, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            // Hot-time and active regions share the EventRegion shape and the same field mapping;
            // the server's action_point_bonus becomes apBonus.
            GSingleton<StorageDungeon>.instance.hotTimeEventList.Clear();

            for(int i= 0; i<msg.hottime_event_list.Count; i++)
            {
                EventRegion eventRegion = new EventRegion();

                eventRegion.regionIndex = msg.hottime_event_list[i].region_index;
                eventRegion.apBonus = msg.hottime_event_list[i].action_point_bonus;
                eventRegion.expBonus = msg.hottime_event_list[i].exp_bonus;
                eventRegion.goldBonus = msg.hottime_event_list[i].gold_bonus;
                eventRegion.dropBonus = msg.hottime_event_list[i].drop_bonus;
                eventRegion.startTime = msg.hottime_event_list[i].start_time;
                eventRegion.endTime = msg.hottime_event_list[i].end_time;
                eventRegion.crystalBonus = msg.hottime_event_list[i].crystal_bonus;
                GSingleton<StorageDungeon>.instance.hotTimeEventList.Add(eventRegion);
            }

            // Cleared on its own, so an empty active_event_regions leaves this list empty even
            // when hot-time entries exist.
            GSingleton<StorageDungeon>.instance.activeEventRegionList.Clear();

            for (int i = 0; i < msg.active_event_regions.Count; i++)
            {
                EventRegion eventRegion = new EventRegion();

                eventRegion.regionIndex = msg.active_event_regions[i].region_index;
                eventRegion.apBonus = msg.active_event_regions[i].action_point_bonus;
                eventRegion.expBonus = msg.active_event_regions[i].exp_bonus;
                eventRegion.goldBonus = msg.active_event_regions[i].gold_bonus;
                eventRegion.dropBonus = msg.active_event_regions[i].drop_bonus;
                eventRegion.startTime = msg.active_event_regions[i].start_time;
                eventRegion.endTime = msg.active_event_regions[i].end_time;
                eventRegion.crystalBonus = msg.active_event_regions[i].crystal_bonus;
                GSingleton<StorageDungeon>.instance.activeEventRegionList.Add(eventRegion);
            }

            //pvp
            GSingleton<StorageDungeon>.instance.pvpHotTimeEventList.Clear();

            for (int i = 0; i < msg.pvp_event_list.Count; i++)
            {
                // Maps creature_point_bonus to cpBonus and battle_point_bonus to bpBonus; the
                // active flag is copied as sent.
                PvPHotTimeEvent pvphotTimeEvent = new PvPHotTimeEvent();

                pvphotTimeEvent.ladderBonus = msg.pvp_event_list[i].ladder_bonus;
                pvphotTimeEvent.goldBonus = msg.pvp_event_list[i].gold_bonus;
                pvphotTimeEvent.cpBonus = msg.pvp_event_list[i].creature_point_bonus;
                pvphotTimeEvent.bpBonus = msg.pvp_event_list[i].battle_point_bonus;
                // PvP start and end times are explicitly cast to int, while the region times above
                // are assigned without a cast.
                pvphotTimeEvent.startTime = (int)msg.pvp_event_list[i].start_time;
                pvphotTimeEvent.endTime = (int)msg.pvp_event_list[i].end_time;
                pvphotTimeEvent.isActive = msg.pvp_event_list[i].active;

                GSingleton<StorageDungeon>.instance.pvpHotTimeEventList.Add(pvphotTimeEvent);
            }
        }
    }
}
