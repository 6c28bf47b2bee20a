/*
 * Drives the title-screen sign-in against a local reply server that answers LOGIN and GAME_LOGIN
 * from canned JSON. Helpers build that JSON and store a guest account on disk. Each test starts
 * the title and follows the popups it raises by clicking their buttons. Checks cover what the
 * replies fill in (user id, notices, option flags, package popups, push reservations), the guest
 * prompt on a first start, the tutorial path for an account without user data, the resume prompt
 * for a saved dungeon and the editor's test-id input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Creatures;
using creatures;
using UnityEngine;
using Xunit;

public class LoginTests
{
    /// <summary>
    /// The six option_view values 1,0,1,0,1,0 are read, in this order, into the six option
    /// booleans, which the first test checks as true, false, true, false, true, false.
    /// </summary>
    const string LoginReply = @"{""server_info"":{""user_id"":1001,""server_ip"":""127.0.0.1"",""server_port"":""{port}"",""has_user_info"":true},
        ""chatting_server_info"":{""server_ip"":""127.0.0.1"",""server_port"":""{port}""},
        ""server_notice"":[{""url"":""https://notice.example/1"",""active"":true},{""url"":""https://notice.example/2"",""active"":false}],
        ""option_view"":{""option_view"":1,""info_view"":0,""provision_view"":1,""popup_view"":0,""sms_purchase_view"":1,""sns_friend_view"":0},
        ""account_create_date"":1765670400}";

    static string Replies(string login, string gameLogin)
    {
        // The reply map holds one JSON value per command name.
        return "{\"LOGIN\":" + login + ",\"GAME_LOGIN\":" + gameLogin + "}";
    }

    static string Popup(int id, int type, int period, DateTime? purchased)
    {
        // A null purchase time is sent as 0 and any other time as Unix seconds. Every entry
        // carries one package, shop index 3001, whose single reward has amount 100.
        long time = purchased.HasValue ? new DateTimeOffset(purchased.Value).ToUnixTimeSeconds() : 0;
        return "{\"event_id\":" + id + ",\"url\":\"https://popup.example/" + id + "\",\"popup_type\":" + type + ",\"first_period\":1,\"second_period\":" + period
            + ",\"last_purchased_time\":" + time + ",\"popup_item_list\":[{\"seq\":1,\"shop_index\":3001,\"reward_list\":[{\"item_type\":1,\"item_index\":0,\"item_amount\":100}]}]}";
    }

    static void SaveAccount(string snsId)
    {
        // Writes a guest account with the given SNS id to disk, then blanks the in-memory account,
        // so the id sent at sign-in has to come from the written file.
        GSingleton<AccountInfo>.instance.SetUserAccount("null", snsId, Request.SnsType.GUEST);
        GSingleton<AccountInfo>.instance.WriteUserAccount();
        GSingleton<AccountInfo>.instance.SetUserAccount(string.Empty, string.Empty, Request.SnsType.GUEST);
    }

    [Fact]
    public void AReturningGuestSignsInAndTheContentsSceneIsAskedFor()
    {
        SignIn.NewDataFolder();
        SaveAccount("device-1");
        GSingleton<StorageGameOption>.instance.isPushOn = true;
        // The reservation map is static, so it is emptied before counting what this sign-in
        // reserves.
        ServiceModule.reservedNotifications.Clear();
        DateTime now = DateTime.Now;
        // Popups 1 and 4 are type 1 and popup 3 is type 3. Popup 2 is type 2 with a period-5
        // purchase 30 days ago, and popup 5 has type 7.
        SignIn.StartServer(Replies(LoginReply, "{\"popup_list\":[" + string.Join(",",
            Popup(1, 1, 2, null), Popup(2, 2, 5, now.AddDays(-30)), Popup(3, 3, 4, now.AddYears(-1)), Popup(4, 1, 3, now.AddDays(-8)), Popup(5, 7, 2, null))
            + "],\"end_popup_more_game_url\":\"https://more.example\",\"end_popup_web_view_url\":\"https://web.example\"}"));

        SignIn.StartTitle();
        Assert.True(SignIn.RunUntil(() => SceneChanger.nextScene == SceneList.Contents));

        Assert.Equal(new List<string> { "LOGIN", "GAME_LOGIN" }, SignIn.server.receivedCommands);
        Assert.Contains("\"sns_id\":\"device-1\"", SignIn.server.receivedRequests[0]);
        Assert.Equal(1001, GSingleton<StorageUser>.instance.userId);
        Assert.Equal(1765670400, GSingleton<StorageUser>.instance.createTimeStamp);
        Assert.Equal(new List<string> { "https://notice.example/1", "https://notice.example/2" }, CreaturesConfig._noticeUrlList);
        Assert.Equal(new List<bool> { true, false }, CreaturesConfig._noticeActiveList);
        StorageGameOption option = GSingleton<StorageGameOption>.instance;
        Assert.Equal((true, false, true, false, true, false), (option.isOnOffOptionAccount, option.isOnOffOptionInfo, option.isOnOffTermsPopup, option.isOnOffEventPopup, option.isOnOffSMSPurchase, option.isOnOffSNSInvite));
        Assert.Equal(NorreNor.ConnectionState.kConnected, NetSingleton<GameNetHandler_Clone>.instance.netClient.connection_state);

        ServiceModule service = GSingleton<ServiceModule>.instance;
        // Both type 1 popups go to the main list and the type 3 popup goes to the fail list.
        // Popups 2 and 5 appear in none of the lists.
        Assert.Equal(new[] { 1, 4 }, service.packagePopupMainOpenList.Select(p => p.popupId));
        Assert.Empty(service.packagePopupShopOpenList);
        Assert.Equal(new[] { 3 }, service.packagePopupFailOpenList.Select(p => p.popupId));
        Assert.Equal(3001, service.packagePopupMainOpenList[0].packageList[0].shopIndex);
        Assert.Equal(100, service.packagePopupMainOpenList[0].packageList[0].rewardList[0].item_amount);
        Assert.Equal(("https://more.example", "https://web.example"), (GSingleton<StorageUser>.instance.closePopupMoreGameURL, GSingleton<StorageUser>.instance.closePopupWebURL));
        // With push on, both retention notifications are reserved, and the 24-hour id is also kept
        // in the user save data.
        Assert.Equal(new[] { ServiceModule.LOCAL_PUSH_ID_RETENTION_24H, ServiceModule.LOCAL_PUSH_ID_RETENTION_7DAY }, ServiceModule.reservedNotifications.Keys.OrderBy(id => id));
        Assert.Equal(ServiceModule.LOCAL_PUSH_ID_RETENTION_24H, GSingleton<UserSaveGameData>.instance.localPushId24h);
    }

    [Fact]
    public void EachPurchasePeriodHidesAPopupOnlyForItsTime()
    {
        SignIn.NewDataFolder();
        SaveAccount("device-1");
        DateTime now = DateTime.Now;
        // Each period is tried at purchase ages around its limit. Period 2 hides 21, bought now,
        // but not 23, bought a day before. Period 3 hides 31 at six days but not 32 at seven or 33
        // nearly two months back. Period 4 hides 41, bought now, but not 42 a month back. Period 5
        // hides 51 even after two years, while 52, never bought, shows.
        SignIn.StartServer(Replies(LoginReply, "{\"popup_list\":[" + string.Join(",",
            Popup(21, 1, 2, now), Popup(22, 1, 2, now.AddYears(-1)), Popup(23, 1, 2, now.AddDays(-1)),
            Popup(31, 1, 3, now.AddDays(-6)), Popup(32, 1, 3, now.AddDays(-7)), Popup(33, 1, 3, now.AddMonths(-2).AddDays(10)),
            Popup(41, 1, 4, now), Popup(42, 1, 4, now.AddMonths(-1)),
            Popup(51, 1, 5, now.AddYears(-2)), Popup(52, 1, 5, null)) + "]}"));

        SignIn.StartTitle();
        Assert.True(SignIn.RunUntil(() => SceneChanger.nextScene == SceneList.Contents));

        Assert.Equal(new[] { 22, 23, 32, 33, 42, 52 }, GSingleton<ServiceModule>.instance.packagePopupMainOpenList.Select(p => p.popupId));
    }

    [Fact]
    public void WithPushOffTheReservedNotificationsAreCancelledAndWithoutOptionViewTheFlagsStay()
    {
        SignIn.NewDataFolder();
        SaveAccount("device-1");
        StorageGameOption option = GSingleton<StorageGameOption>.instance;
        option.isPushOn = true;
        option.isOnOffOptionInfo = true;
        // Renaming option_view drops it from the reply, and the GAME_LOGIN reply is empty.
        SignIn.StartServer(Replies(LoginReply.Replace("\"option_view\"", "\"no_option_view\""), "{}"));
        SignIn.StartTitle();
        Assert.True(SignIn.RunUntil(() => SceneChanger.nextScene == SceneList.Contents));
        Assert.Equal(2, ServiceModule.reservedNotifications.Count);
        // Without option_view, the flag set before sign-in is left alone.
        Assert.True(option.isOnOffOptionInfo);

        option.isPushOn = false;
        SignIn.StartTitle();
        // A count of four means the second LOGIN and GAME_LOGIN pair has reached the same server.
        Assert.True(SignIn.RunUntil(() => SignIn.server.receivedCommands.Count == 4 && SceneChanger.nextScene == SceneList.Contents));
        Assert.Empty(ServiceModule.reservedNotifications);
        // Push is turned back on for later tests.
        option.isPushOn = true;
    }

    [Fact]
    public void AFirstStartAsksBeforeMakingAGuestAccountFromTheDevice()
    {
        string folder = SignIn.NewDataFolder();
        SignIn.StartServer(Replies(LoginReply, "{}"));
        SignIn.StartTitle();

        // With no account file, the guest prompt is already open right after StartTitle.
        Assert.True(GlobalSystemPopup.isOpen);
        Assert.Equal("게스트 로그인", GameObject.Find("GlobalSystemPopup/Label_Title").GetComponent<UILabel>().text);
        SignIn.Click("GlobalSystemPopup/Button_Cancel");
        // Runs 0.2 seconds on a condition that never holds, giving any stray request time to
        // arrive.
        SignIn.RunUntil(() => false, 0.2f);
        Assert.Empty(SignIn.server.receivedCommands);
        Assert.NotNull(GameObject.Find("UI Root/Popup_LoginBox"));
        Assert.False(File.Exists(folder + "/account.data"));

        SignIn.Click("UI Root/Popup_LoginBox/Button_Guest");
        // Choosing guest asks again, and confirming makes the account from the device id.
        SignIn.Click("GlobalSystemPopup/Button_Confirm");
        Assert.True(SignIn.RunUntil(() => SceneChanger.nextScene == SceneList.Contents));
        Assert.Contains("\"sns_id\":\"" + SystemInfo.deviceUniqueIdentifier + "\"", SignIn.server.receivedRequests[0]);
        // The account was written to disk and loads back with the device id.
        Assert.True(GSingleton<AccountInfo>.instance.LoadUserAccount());
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, GSingleton<AccountInfo>.instance.mySnsID);
    }

    [Fact]
    public void AnAccountWithoutUserDataStartsTheTutorial()
    {
        string folder = SignIn.NewDataFolder();
        SaveAccount("device-2");
        // A chat file and a saved option file exist beforehand so the test can check that this
        // path deletes both.
        File.WriteAllText(ChatData.GetFileFullPath(), "chat");
        GSingleton<StorageGameOption>.instance.SaveFile();
        PlayerPrefs.DeleteKey(StorageScenario.TUTORIAL_KEY + TutorialNo.CombatBigboss);
        // has_user_info false marks the account as having no user data.
        SignIn.StartServer(Replies(LoginReply.Replace("\"has_user_info\":true", "\"has_user_info\":false"), "{}"));
        SignIn.StartTitle();

        // Only LOGIN is sent, and the game waits on popup 0x65 before going on.
        Assert.True(SignIn.RunUntil(() => GlobalSystemPopup.isOpen && GlobalSystemPopup.popupId == 0x65));
        Assert.Equal(new List<string> { "LOGIN" }, SignIn.server.receivedCommands);
        SignIn.Click("GlobalSystemPopup/Button_Confirm");
        Assert.True(SignIn.RunUntil(() => SceneChanger.curScene == SceneList.Prologue));

        StorageDungeon dungeon = GSingleton<StorageDungeon>.instance;
        // The prologue is set up as region 1, dungeon 101, with three areas ending in area 1019.
        Assert.Equal((1, 101, 3), (dungeon.currentRegionNo, dungeon.currentDungeonNo, dungeon.currentAreaList.Count));
        Assert.Equal(1019, dungeon.currentAreaList[2]);
        Assert.Equal(SceneList.Prologue, SceneChanger.nextScene);
        Assert.False(File.Exists(ChatData.GetFileFullPath()));
        Assert.False(File.Exists(folder + "/option.data"));

        // Once CombatBigboss is marked done, the same account goes to Create instead of Prologue.
        PlayerPrefs.SetInt(StorageScenario.TUTORIAL_KEY + TutorialNo.CombatBigboss, 1);
        SignIn.StartTitle();
        Assert.True(SignIn.RunUntil(() => SceneChanger.curScene == SceneList.Create));
        // The key is removed so the tutorial state does not carry into other tests.
        PlayerPrefs.DeleteKey(StorageScenario.TUTORIAL_KEY + TutorialNo.CombatBigboss);
    }

    [Fact]
    public void ASavedDungeonIsKeptOnConfirmAndDeletedOnCancel()
    {
        SignIn.NewDataFolder();
        SaveAccount("device-3");
        // The server is started once and answers both rounds.
        SignIn.StartServer(Replies(LoginReply, "{}"));
        // A saved process file and an empty creature file raise the resume prompt. Confirm keeps
        // both files, cancel deletes them, and in both cases sign-in goes on to Contents.
        foreach (bool confirm in new[] { true, false })
        {
            GameSaveDataForProcess process = new GameSaveDataForProcess(GameDataType.GameSaveDataForProcess);
            GameSaveDataForCreature creature = new GameSaveDataForCreature(GameDataType.GameSaveDataForCreature);
            process.SaveFile();
            File.Create(creature.GetFileFullPath()).Close();
            SignIn.StartTitle();

            Assert.True(SignIn.RunUntil(() => GlobalSystemPopup.isOpen));
            Assert.Equal("이어하기", GameObject.Find("GlobalSystemPopup/Label_Title").GetComponent<UILabel>().text);
            SignIn.Click(confirm ? "GlobalSystemPopup/Button_Confirm" : "GlobalSystemPopup/Button_Cancel");
            Assert.True(SignIn.RunUntil(() => SceneChanger.nextScene == SceneList.Contents));
            Assert.Equal(confirm, process.IsExistFile() && creature.IsExistFile());
        }

        // An account without an SNS id is not asked, and its saved run is kept.
        GameSaveDataForProcess savedProcess = new GameSaveDataForProcess(GameDataType.GameSaveDataForProcess);
        GameSaveDataForCreature savedCreature = new GameSaveDataForCreature(GameDataType.GameSaveDataForCreature);
        savedProcess.SaveFile();
        File.Create(savedCreature.GetFileFullPath()).Close();
        SignIn.StartTitle();
        // The SNS id is blanked after StartTitle returns and before any engine time runs. The test
        // expects no prompt and both files kept.
        GSingleton<AccountInfo>.instance.SetUserAccount("null", string.Empty, Request.SnsType.GUEST);
        Assert.True(SignIn.RunUntil(() => SceneChanger.nextScene == SceneList.Contents));
        Assert.False(GlobalSystemPopup.isOpen);
        Assert.True(savedProcess.IsExistFile() && savedCreature.IsExistFile());
        // The saved run is removed so it cannot raise the prompt in later tests.
        savedProcess.DeleteFile();
        savedCreature.DeleteFile();
    }

    [Fact]
    public void EditorSignInTakesACheckedTestIdAndRemembersIt()
    {
        string folder = SignIn.NewDataFolder();
        SignIn.StartServer(Replies(LoginReply, "{}"));
        SignIn.StartTitle("EDITOR");

        GameObject input = GameObject.Find("UI Root/TestIDInputPopup/Input");
        // "admin7" is refused with an error message, and nothing is sent.
        input.GetComponent<UIInput>().value = "admin7";
        SignIn.Click("UI Root/TestIDInputPopup/Button_Confirm");
        Assert.Equal("사용할 수 없는 단어가 들어 있습니다.", GameObject.Find("GlobalSystemPopup/Label_Content").GetComponent<UILabel>().text);
        Assert.Empty(SignIn.server.receivedCommands);

        input.GetComponent<UIInput>().value = "tester";
        SignIn.Click("UI Root/TestIDInputPopup/Button_Confirm");
        Assert.True(SignIn.RunUntil(() => SceneChanger.nextScene == SceneList.Contents));
        // An accepted id is sent with the test_ prefix.
        Assert.Contains("\"sns_id\":\"test_tester\"", SignIn.server.receivedRequests[0]);

        SignIn.StartTitle("EDITOR");
        input = GameObject.Find("UI Root/TestIDInputPopup/Input");
        // The accepted id is remembered and filled in on the next editor start.
        Assert.Equal("tester", input.GetComponent<UIInput>().value);
        // An empty id sends nothing new, so the count stays at the first sign-in's 2, and the
        // login box opens instead.
        input.GetComponent<UIInput>().value = "";
        SignIn.Click("UI Root/TestIDInputPopup/Button_Confirm");
        SignIn.RunUntil(() => false, 0.2f);
        Assert.Equal(2, SignIn.server.receivedCommands.Count);
        Assert.NotNull(GameObject.Find("UI Root/Popup_LoginBox"));
        // Restores the GOOGLE market platform for later tests.
        CreaturesConfig.MarketPlatform = MarketPlatform.GOOGLE;
    }
}
