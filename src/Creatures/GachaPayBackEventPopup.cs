/*
 * Shows the gacha payback event: a season date range and, for each event, the purchases counted
 * and the refund earned. OpenSubstancePackPopup asks the server for the event info, and its
 * response stores the info and opens the popup. OpenPopup first resets the creature and item
 * panels to their no-event state, then fills a panel for each listed event through SetEvent.
 * Opening and closing both clear the event's new mark, and closing also refreshes the main view's
 * left button and special box.
 */
using UnityEngine;
using creatures;
using System;

namespace Creatures
{
    public class GachaPayBackEventPopup : PopupBase
    {
        /// <summary>
        /// Indices passed to GetPart for the season label and the two panels.
        /// </summary>
        enum Parts
        {
            EVENT_SEASON = 1,
            CREATURE_PAYBACK = 2,
            ITEM_PAYBACK = 3,
        }

        /// <summary>
        /// Child indices within each panel; UI.GetUIChildList is indexed with them for both labels
        /// and objects.
        /// </summary>
        enum RootParts
        {
            EVENT_NAME = 1,
            NOW_GACHA = 2,
            MAX_GACHA = 3,
            REWARD_RUBY = 4,
            GET_REWARD = 5,
            NOEVENT = 6,
        }

        private UILabel _eventSeason;
        private GameObject _creaturePayBackInfo;
        private GameObject _itemPayBackInfo;
        /// <summary>
        /// Starts as an empty instance and is replaced by each server response.
        /// </summary>
        private creatures.Response.GachaPaybackEventInfo _gachaPaybackEventInfo = new creatures.Response.GachaPaybackEventInfo();

        public override void OnInitialize()
        {
            _eventSeason = GetPart<UILabel>(Parts.EVENT_SEASON);
            _creaturePayBackInfo = GetPart<GameObject>(Parts.CREATURE_PAYBACK);
            _itemPayBackInfo = GetPart<GameObject>(Parts.ITEM_PAYBACK);

        }

        public override void OpenPopup(bool isIndependent)
        {
            // The argument is not used; the base popup is always opened with true.
            base.OpenPopup(true);

            // The panels are reset before the null check, so a response without info leaves both
            // in the no-event state, with the season label and new mark as they were.
            AllOffEvent();

            if (_gachaPaybackEventInfo == null)
            {
                return;
            }
            
            // start_time and end_time are Unix seconds; adding them to the 1970 epoch and
            // converting to local time gives the dates shown.
            DateTime _startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(_gachaPaybackEventInfo.start_time).ToLocalTime();

            DateTime _endTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(_gachaPaybackEventInfo.end_time).ToLocalTime();

            // Prints a four-digit year and a two-digit month and day, so month 3 prints as 03.
            _eventSeason.text = string.Format(" : {0:0000}.{1:00}.{2:00} ~ {3:0000}.{4:00}.{5:00}",
                _startTime.Year,
                _startTime.Month,
                _startTime.Day,
                _endTime.Year,
                _endTime.Month,
                _endTime.Day);

            foreach (creatures.Response.GachaPaybackEventInfo.Event gachaPaybackEvent in _gachaPaybackEventInfo.event_list)
            {
                SetEvent(gachaPaybackEvent);
            }

            GSingleton<NewMarkInfo>.instance.SetActiveNewMark(NM_CATEGORY.EVENT_PAYBACK_GACHA, false);
        }

        public override void ClosePopup()
        {
            base.ClosePopup();

            GSingleton<NewMarkInfo>.instance.SetActiveNewMark(NM_CATEGORY.EVENT_PAYBACK_GACHA, false);

            MainUIView mainView = (MainUIView)ContentsViewBase.GetView(ViewNo.MainUIView);
            mainView.RefreshLeftButton();
            mainView.RefreshSpecialBox();
        }

        public void OpenSubstancePackPopup()
        {
            creatures.Request req = new creatures.Request();
            req.serial = 1;

            NetSingleton<GameNetHandler_Clone>.instance.Send(C2S_Command.GET_GACHA_PAYBACK_EVENT_INFO, req, new ResponseDelegate(ResponseGachaPayBackEvent), true, NorreNor.EncryptionMode.kNone);
        }

        private void ResponseGachaPayBackEvent(creatures.Response msg)
        {
            _gachaPaybackEventInfo = msg.gacha_payback_event_info;

            OpenPopup(false);
        }

        private void SetEvent(creatures.Response.GachaPaybackEventInfo.Event gachaPaybackEvent)
        {
            GameObject g = null;

            int price = 0;

            switch (gachaPaybackEvent.event_type)
            {
                case creatures.Response.GachaPaybackEventInfo.Event.EventType.CREATURE:
                    // price is the shop cost of the creature 11-pull; the item case below uses the
                    // item 11-pull instead.
                    price = TableShop.GetBuyCostAmount(TableInitCost.GetCreature11GachaStreakIndex(1));

                    g = _creaturePayBackInfo;

                    OnEvent(g);

                    UI.GetUIChildList<UILabel>(g)[(int)RootParts.EVENT_NAME].text = string.Format(Localization.Get("Cont_CreatureGachaPayback"), gachaPaybackEvent.payback_rate);

                    break;
                case creatures.Response.GachaPaybackEventInfo.Event.EventType.ITEM:
                    price = TableShop.GetBuyCostAmount(TableInitCost.GetCreatureItem11GachaStreakIndex(1));

                    g = _itemPayBackInfo;

                    OnEvent(g);

                    UI.GetUIChildList<UILabel>(g)[(int)RootParts.EVENT_NAME].text = string.Format(Localization.Get("Cont_CreatureItemGachaPayback"), gachaPaybackEvent.payback_rate);

                    break;
            }

            int now_purchase = gachaPaybackEvent.purchase_count;

            int max_purchase = gachaPaybackEvent.max_purchase_count;

            // The purchase label shows the raw count, but the refund below uses the count capped
            // at the maximum.
            UI.GetUIChildList<UILabel>(g)[(int)RootParts.NOW_GACHA].text = now_purchase.ToString();
            UI.GetUIChildList<UILabel>(g)[(int)RootParts.MAX_GACHA].text = max_purchase.ToString();

            if(max_purchase < now_purchase) 
                now_purchase = max_purchase;

            // Refund = price × capped purchases × rate / 100, truncated to an int. For example,
            // price 300 with 5 purchases, a maximum of 3 and rate 10 gives 300 × 3 × 0.1 = 90.
            UI.GetUIChildList<UILabel>(g)[(int)RootParts.REWARD_RUBY].text = ( (int)( price * now_purchase * (gachaPaybackEvent.payback_rate / 100f) ) ).ToString();
        }

        private void AllOffEvent()
        {
            // Hides the event fields and shows the no-event child, first for the creature panel
            // and then for the item panel.
            UI.GetUIChildList<GameObject>(_creaturePayBackInfo)[(int)RootParts.EVENT_NAME].SetActive(false);
            UI.GetUIChildList<GameObject>(_creaturePayBackInfo)[(int)RootParts.NOW_GACHA].SetActive(false);
            UI.GetUIChildList<GameObject>(_creaturePayBackInfo)[(int)RootParts.MAX_GACHA].SetActive(false);
            UI.GetUIChildList<GameObject>(_creaturePayBackInfo)[(int)RootParts.REWARD_RUBY].SetActive(false);
            UI.GetUIChildList<GameObject>(_creaturePayBackInfo)[(int)RootParts.NOEVENT].SetActive(true);

            UI.GetUIChildList<GameObject>(_itemPayBackInfo)[(int)RootParts.EVENT_NAME].SetActive(false);
            UI.GetUIChildList<GameObject>(_itemPayBackInfo)[(int)RootParts.NOW_GACHA].SetActive(false);
            UI.GetUIChildList<GameObject>(_itemPayBackInfo)[(int)RootParts.MAX_GACHA].SetActive(false);
            UI.GetUIChildList<GameObject>(_itemPayBackInfo)[(int)RootParts.REWARD_RUBY].SetActive(false);
            UI.GetUIChildList<GameObject>(_itemPayBackInfo)[(int)RootParts.NOEVENT].SetActive(true);
            
        }

        private void OnEvent(GameObject root)
        {
            // Reverses AllOffEvent for one panel, showing its event fields and hiding its no-event
            // child.
            UI.GetUIChildList<GameObject>(root)[(int)RootParts.EVENT_NAME].SetActive(true);
            UI.GetUIChildList<GameObject>(root)[(int)RootParts.NOW_GACHA].SetActive(true);
            UI.GetUIChildList<GameObject>(root)[(int)RootParts.MAX_GACHA].SetActive(true);
            UI.GetUIChildList<GameObject>(root)[(int)RootParts.REWARD_RUBY].SetActive(true);
            UI.GetUIChildList<GameObject>(root)[(int)RootParts.NOEVENT].SetActive(false);
        }
    }
}
