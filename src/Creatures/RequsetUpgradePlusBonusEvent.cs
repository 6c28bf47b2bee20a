/*
 * Handles the upgrade-plus bonus event response by replacing the user store's event list with the
 * response's list; clearing first keeps a repeated response from appending to it.
 */
using UnityEngine;
using System.Collections.Generic;
using creatures;

namespace Creatures
{
    public class RequsetUpgradePlusBonusEvent : RequestGameInfo
    {
        public RequsetUpgradePlusBonusEvent(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_UPGRADE_PLUS_EVENT_LIST, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            GSingleton<StorageUser>.instance.upgradePlusBonusEventList.Clear();
            GSingleton<StorageUser>.instance.upgradePlusBonusEventList.AddRange(msg.upgrade_plus_bonus_event_list);
        }
    }
}
