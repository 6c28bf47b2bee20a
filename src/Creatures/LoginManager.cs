/*
 * Runs the steps after a platform login: the login server first, then the game server, then a
 * hand-off to the contents scene or a tutorial. The login server's response stores the user id and
 * the game and chat server info, closes the login connection and loads local data. It then calls
 * ConnectGameServer when the server reports user info, and offers the tutorial otherwise. The game
 * server's response rebuilds the package popup lists and sets push reminders, then either offers
 * to continue a saved dungeon run or moves straight on. Moving on goes through GoToContentsScene,
 * which does nothing until _callbackGoToCotentsScene is assigned.
 */
namespace Creatures
{
    using creatures;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class LoginManager
    {
        /// <summary>
        /// Backing field for isAccountLogined; the account classes set it to true after a
        /// successful SNS link.
        /// </summary>
        private static bool _isLogined;
        public static VoidCallback _callbackGoToCotentsScene;
        public static Request.SnsType _selectedSNSType = Request.SnsType.GUEST;

        public static void ConnectGameServer()
        {
            Util.LOG.DebugUI("LoginManager.cs> ConnectGameServer()");
            // ResponseLoginServerLogin stores the game server info with SetServerInfo before it
            // calls this method.
            NetSingleton<GameNetHandler_Clone>.instance.ConnectServer(new ResponseDelegate(LoginManager.ResponseGameServerLogin));
        }

        public static void ConnectLoginServer()
        {
            Util.LOG.DebugUI("LoginManager.cs> ConnectLoginServer()");
            NetSingleton<LoginNetHandlder_Clone>.instance.ConnectServer(new ResponseDelegate(LoginManager.ResponseLoginServerLogin));
        }

        public static void DeleteSaveFile()
        {
            // When GetInstance returns null, a fresh object of the same type is made so that
            // DeleteFile can still be called on it.
            GameSaveDataForProcess process = (GameSaveDataForProcess) GAMEDATA_FILE.GetInstance(GameDataType.GameSaveDataForProcess);
            if (process == null)
            {
                process = new GameSaveDataForProcess(GameDataType.GameSaveDataForProcess);
            }
            GameSaveDataForCreature creature = (GameSaveDataForCreature) GAMEDATA_FILE.GetInstance(GameDataType.GameSaveDataForCreature);
            if (creature == null)
            {
                creature = new GameSaveDataForCreature(GameDataType.GameSaveDataForCreature);
            }
            process.DeleteFile();
            creature.DeleteFile();
            // This runs as the continue popup's cancel action, so declining to continue wipes both
            // save files before moving on.
            GoToContentsScene();
        }

        public static void GoToContentsScene()
        {
            // With a null callback nothing happens, so every flow that ends here stops without a
            // scene change.
            if (_callbackGoToCotentsScene != null)
            {
                _callbackGoToCotentsScene();
            }
        }

        public static bool isAccountLogined
        {
            get
            {
                return _isLogined;
            }
            set
            {
                _isLogined = value;
            }
        }

        public static void OpenContinuePopup()
        {
            // With an empty mySnsID no popup opens, and the saved run is kept on the way to the
            // contents scene.
            if (!string.IsNullOrEmpty(GSingleton<AccountInfo>.instance.mySnsID))
            {
                // Confirming keeps the save and goes to the contents scene; cancelling runs
                // DeleteSaveFile first.
                GlobalSystemPopup.OpenPopup(true);
                GlobalSystemPopup.SetPopup("Title_ContinueDungeon", "Cont_ContinueDungeon", true);
                GlobalSystemPopup.SetConfirmationFunc(new EventDelegate.Callback(LoginManager.GoToContentsScene), false);
                GlobalSystemPopup.SetCancelFunc(new EventDelegate.Callback(LoginManager.DeleteSaveFile), false);
            }
            else
            {
                GoToContentsScene();
            }
        }

        public static void OpenRunTutorialPopup()
        {
            // Once the CombatBigboss tutorial is marked complete, the popup is skipped and the
            // Create scene loads directly.
            if (GSingleton<StorageScenario>.instance.IsCompletedTutorial(TutorialNo.CombatBigboss))
            {
                SceneChanger.ChangeSceneDirect(SceneList.Create);
            }
            else
            {
                GlobalSystemPopup.OpenPopup(true);
                GlobalSystemPopup.SetPopupId(101);
                GlobalSystemPopup.SetPopup("Title_StartTutorial", "Cont_StartTutorial", false);
                // RunTutorial is registered to run after the popup closes, not on a confirm
                // button.
                GlobalSystemPopup.SetCloseAfterFunc(new EventDelegate.Callback(LoginManager.RunTutorial), false);
            }
        }

        private static void ResponseGameServerLogin(Response msg)
        {
            string systemInfo = SystemInfo.deviceModel;
            // The three lists are cleared first, so each game server login rebuilds them from this
            // response instead of appending to old entries.
            GSingleton<ServiceModule>.instance.packagePopupMainOpenList.Clear();
            GSingleton<ServiceModule>.instance.packagePopupShopOpenList.Clear();
            GSingleton<ServiceModule>.instance.packagePopupFailOpenList.Clear();
            for (int popupIndex = 0; popupIndex < msg.popup_list.Count; popupIndex++)
            {
                var schedule = msg.popup_list[popupIndex];
                // The purchase-period checks run only when the purchase time, cast to int, is
                // positive. With 0 the popup is kept whatever second_period holds.
                if (0 < (int) schedule.last_purchased_time)
                {
                    DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    // The time is read as seconds since the Unix epoch and converted to local
                    // time, so the day and month checks below follow the device's time zone.
                    DateTime purchasedTime = epoch.AddSeconds(schedule.last_purchased_time).ToLocalTime();
                    DateTime now = DateTime.Now;
                    switch (schedule.second_period)
                    {
                        case 2:
                            // Hidden for the rest of the purchase day.
                            if (now.Date == purchasedTime.Date)
                            {
                                continue;
                            }
                            break;

                        case 3:
                            // Hidden until 7 days after the purchase day.
                            if (now < purchasedTime.Date.AddDays(7))
                            {
                                continue;
                            }
                            break;

                        case 4:
                            // Hidden for the rest of the purchase month. Bought in month 5: in
                            // month 5 of the same year it is skipped, in month 6 it is shown, and
                            // in any other year it is shown.
                            if ((now.Year == purchasedTime.Year) && (now.Month <= purchasedTime.Month))
                            {
                                continue;
                            }
                            break;

                        case 5:
                            // Period 5 hides the popup whenever a purchase is recorded. Any period
                            // other than 2 to 5 keeps it.
                            continue;
                    }
                }
                ServiceModule.PackagePopup item = new ServiceModule.PackagePopup {
                    popupId = schedule.event_id,
                    url = schedule.url,
                    popupType = schedule.popup_type,
                    firstPeriod = schedule.first_period,
                    secondPeriod = schedule.second_period,
                    lastPurchasedTime = schedule.last_purchased_time,
                    packageList = new List<ServiceModule.PackagePopupReward>()
                };
                // Each item's rewards are copied into a new list with AddRange, so the stored
                // popup does not share the response's list object.
                for (int i = 0; i < schedule.popup_item_list.Count; i++)
                {
                    ServiceModule.PackagePopupReward reward = new ServiceModule.PackagePopupReward {
                        seq = schedule.popup_item_list[i].seq,
                        shopIndex = schedule.popup_item_list[i].shop_index,
                        rewardList = new List<Response.EventReward>()
                    };
                    reward.rewardList.AddRange(schedule.popup_item_list[i].reward_list);
                    item.packageList.Add(reward);
                }
                // Only popup types 1, 2 and 3 are kept, in the main, shop and fail lists
                // respectively; any other type is built and then dropped.
                if (item.popupType == 1)
                {
                    GSingleton<ServiceModule>.instance.packagePopupMainOpenList.Add(item);
                }
                else if (item.popupType == 2)
                {
                    GSingleton<ServiceModule>.instance.packagePopupShopOpenList.Add(item);
                }
                else if (item.popupType == 3)
                {
                    GSingleton<ServiceModule>.instance.packagePopupFailOpenList.Add(item);
                }
            }
            GSingleton<StorageUser>.instance.closePopupMoreGameURL = msg.end_popup_more_game_url;
            GSingleton<StorageUser>.instance.closePopupWebURL = msg.end_popup_web_view_url;
            // With push on, both retention reminders are scheduled. With push off, the stored
            // reminder ids are cancelled, and an id of -1 is skipped.
            if (GSingleton<StorageGameOption>.instance.isPushOn)
            {
                ServiceModule.AddLocalPushRetention24h();
                ServiceModule.AddLocalPushRetention7day();
            }
            else
            {
                int localPushId = GSingleton<UserSaveGameData>.instance.localPushId24h;
                if (localPushId != -1)
                {
                    ServiceModule.CancelReservedNotification(localPushId);
                }
                localPushId = GSingleton<UserSaveGameData>.instance.localPushId7Day;
                if (localPushId != -1)
                {
                    ServiceModule.CancelReservedNotification(localPushId);
                }
            }
            // A saved dungeon run sends the player through the continue popup; otherwise the
            // contents scene follows directly.
            if (GSingleton<StorageDungeon>.instance.IsHaveSaveData())
            {
                OpenContinuePopup();
            }
            else
            {
                GoToContentsScene();
            }
        }

        private static void ResponseLoginServerLogin(Response msg)
        {
            Util.LOG.DebugUI("LoginManager.cs > ResponseLoginServerLogin() : USER ID = " + msg.server_info.user_id);
            Util.LOG.DebugUI("LoginManager.cs > ResponseLoginServerLogin() : LOGIN SERVER IP = " + msg.server_info.server_ip);
            GSingleton<StorageUser>.instance.userId = msg.server_info.user_id;
            IGAWorks.AdBrix_SetUserId(msg.server_info.user_id.ToString());
            // The game and chat server info are copied before the login server connection is
            // closed. They must be in place before ConnectGameServer runs at the end of this
            // method.
            NetSingleton<GameNetHandler_Clone>.instance.SetServerInfo(msg.server_info);
            NetSingleton<ChatNetHandler_Clone>.instance.SetChatServerInfo(msg.chatting_server_info);
            NetSingleton<LoginNetHandlder_Clone>.instance.DisconnectServer();
            GSingleton<UserSaveGameData>.instance.Load();
            WebViewPopupList.LoadOneDayUrlList();
            // Both notice lists are cleared and refilled at the same index, so _noticeUrlList[i]
            // and _noticeActiveList[i] describe the same notice.
            CreaturesConfig._noticeUrlList.Clear();
            CreaturesConfig._noticeActiveList.Clear();
            for (int i = 0; i < msg.server_notice.Count; i++)
            {
                CreaturesConfig._noticeUrlList.Add(msg.server_notice[i].url);
                CreaturesConfig._noticeActiveList.Add(msg.server_notice[i].active);
            }
            // Without option_view, the six flags keep their previous values. With it, each flag is
            // true only for a value of exactly 1, so 0 and 2 both turn it off.
            if (msg.option_view != null)
            {
                GSingleton<StorageGameOption>.instance.isOnOffOptionAccount = msg.option_view.option_view == 1;
                GSingleton<StorageGameOption>.instance.isOnOffOptionInfo = msg.option_view.info_view == 1;
                GSingleton<StorageGameOption>.instance.isOnOffTermsPopup = msg.option_view.provision_view == 1;
                GSingleton<StorageGameOption>.instance.isOnOffEventPopup = msg.option_view.popup_view == 1;
                GSingleton<StorageGameOption>.instance.isOnOffSMSPurchase = msg.option_view.sms_purchase_view == 1;
                GSingleton<StorageGameOption>.instance.isOnOffSNSInvite = msg.option_view.sns_friend_view == 1;
            }
            GSingleton<StorageUser>.instance.createTimeStamp = msg.account_create_date;
            // Without user info on the server, the game server is not contacted and the tutorial
            // popup is offered instead.
            if (msg.server_info.has_user_info)
            {
                ConnectGameServer();
            }
            else
            {
                OpenRunTutorialPopup();
            }
        }

        public static void RunTutorial()
        {
            // The dungeon state is set before the scene change. The region is the tutorial default
            // for argument 1, the dungeon is that region's start dungeon, and the area list is
            // freshly composed for that dungeon.
            SceneChanger.nextScene = SceneList.Prologue;
            StorageDungeon storageDungeon = GSingleton<StorageDungeon>.instance;
            storageDungeon.currentRegionNo = TableInitData.GetTutorialDefaultRegionNo(1);
            storageDungeon.currentDungeonNo = TableRegion.GetStartDungeonNo(GSingleton<StorageDungeon>.instance.currentRegionNo);
            storageDungeon.currentAreaList.Clear();
            storageDungeon.currentAreaList = TableDungeon.ComposeRandomArea(storageDungeon.currentDungeonNo);
            ChatData.RemoveFile();
            GSingleton<StorageGameOption>.instance.DeleteFile();
            SceneChanger.ChangeSceneDirect(SceneList.Prologue);
        }
    }
}
