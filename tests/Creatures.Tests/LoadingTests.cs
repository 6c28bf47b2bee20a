/*
 * Drives the loading that follows sign-in against a local reply server and checks where it leads.
 * A full profile sends the fifteen start-up requests and lands in Contents, with each reply stored
 * in the game's singletons. A saved run, an empty profile or an arena in progress changes the
 * target scene or cuts the chain short. Further tests cover the loading screen's random picture,
 * per-user new-mark files, the welcome popup and the content switches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Creatures;
using creatures;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoadingTests
{
    /// <summary>
    /// Expected order of the start-up requests after LOGIN and GAME_LOGIN. With those two logins
    /// they make the 17 commands counted in later tests.
    /// </summary>
    static readonly string[] StartUpCommands = { "GET_MY_INFO", "GET_CREATURE_LIST", "GET_ITEM_LIST", "GET_EVENT_REGIONS", "GET_WELCOME_REWARD_INFO",
        "GET_UPGRADE_PLUS_EVENT_LIST", "GET_NEW_MARK_LIST", "GET_MAIN_QUEST_PROGRESS", "GET_DAILY_RETENTION_REWARD_INFO", "GET_CONTENTS_CONTROL",
        "GET_CREATURE_BOOK", "GET_ITEM_BOOK", "GET_ACHIEVE_PACKAGE", "GET_RUBY_KING_EVENT_REWARD_INFO", "GET_MY_GUILD_INFO" };

    [Fact]
    public void AfterSignInTheStartUpRequestsLoadTheGameOneAtATime()
    {
        string folder = SignIn.NewDataFolder();
        SignIn.SignInAndLoad(SignIn.Replies());

        // The loading view has to appear before the scene changes, so its contents object is
        // looked for first.
        Assert.True(SignIn.RunUntil(() => GameObject.Find("Loading(Clone)/LoadingContents") != null));
        Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == "Contents"));

        Assert.Equal(new[] { "LOGIN", "GAME_LOGIN" }.Concat(StartUpCommands), SignIn.server.receivedCommands);
        // Each assert from here checks a value that one start-up reply writes into the storage it
        // feeds.
        StorageUser user = GSingleton<StorageUser>.instance;
        Assert.Equal(("초원의용사", 15000, 40), (user.nickName, user.gold, user.maxDeckCost));
        Assert.Equal(new[] { 1, 2 }, user.invenCreatures.Keys.OrderBy(id => id));
        Assert.Equal(2, user.invenItems[11].level);
        StorageDungeon dungeon = GSingleton<StorageDungeon>.instance;
        Assert.Equal((1, 50, 0, 1), (dungeon.hotTimeEventList.Count, dungeon.hotTimeEventList[0].expBonus, dungeon.activeEventRegionList.Count, dungeon.pvpHotTimeEventList.Count));
        Assert.Equal((7, 7, false), (user.welcome_reward_days, user.welcome_reward_receiveFlagList.Count, user.isReceivedAllRewards));
        Assert.Equal(10, user.upgradePlusBonusEventList[0].bonus_rate);
        Assert.True(GSingleton<NewMarkInfo>.instance.IsShowNewMark(NM_CATEGORY.MAIL));
        Assert.Equal(3, user.guideMissionStateList[1].progress);
        Assert.Equal((true, false), (user.isDailyRetentionRewards, user.isReceivedDailyRetentionRewards));
        Assert.True(user.contentsOnOff._isOpen_Advent && !user.contentsOnOff._isOpen_Challenge_arena);
        Assert.True(SceneLoader._isOneTimeRequest);
        Assert.Equal(new List<int> { 110000001, 110000002 }, user.creatureBookList);
        Assert.True(user.creatureBookData.IsCollected(110000002));
        Assert.True(user.itemBookData.IsCollected(5001));
        Assert.Equal((1, 1), (user.rankupPackageDataList.Count, user.adventurePackageDataList.Count));
        Assert.Equal(500, user.rubyKingRewardDataList[0].item_amount);
        Assert.Equal("새벽별", user.guildData.name);
        // The profile is also written to a per-user file in the fresh data folder.
        Assert.True(File.Exists(folder + "/userdata_1001.data"));
        Assert.Equal(SceneList.Contents, SceneChanger.curScene);
    }

    [Fact]
    public void ASavedDungeonSendsTheLoadingToTheStoryDungeon()
    {
        SignIn.NewDataFolder();
        // A process save file plus an empty creature save file make an unfinished run. The popup
        // this raises is confirmed, which resumes the run.
        new GameSaveDataForProcess(GameDataType.GameSaveDataForProcess).SaveFile();
        File.Create(new GameSaveDataForCreature(GameDataType.GameSaveDataForCreature).GetFileFullPath()).Close();
        SignIn.SignInAndLoad(SignIn.Replies());
        Assert.True(SignIn.RunUntil(() => GlobalSystemPopup.isOpen));
        SignIn.Click("GlobalSystemPopup/Button_Confirm");

        Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == "Dungeon"));
        // All 17 requests, the 2 logins plus the 15 start-up ones, are still sent before the
        // dungeon opens.
        Assert.Equal(17, SignIn.server.receivedCommands.Count);
        Assert.Equal(DungeonProcessorType.StoryDungeon, GSingleton<StorageDungeon>.instance.dungeonProcessorType);
    }

    [Fact]
    public void AnEmptyProfilePicksTheSceneFromTheTutorialAndSkipsTheRest()
    {
        // Renaming the my_info key leaves the GET_MY_INFO reply without a profile.
        string noProfile = SignIn.Replies(r => r.Replace("\"my_info\"", "\"no_info\""));
        string[] tutorials = { null, "CombatBigboss", "CreatureCreate" };
        string[] scenes = { "Dungeon", "Create", "Contents" };
        // Case by case: no tutorial flag leads to Dungeon, CombatBigboss done leads to Create, and
        // CreatureCreate done leads to Contents. In every case nothing after GET_MY_INFO is sent
        // except the chat login on the way into Contents.
        for (int i = 0; i < 3; i++)
        {
            SignIn.NewDataFolder();
            // Both keys are cleared each round, so only the flag set for the current case is seen.
            PlayerPrefs.DeleteKey(StorageScenario.TUTORIAL_KEY + TutorialNo.CombatBigboss);
            PlayerPrefs.DeleteKey(StorageScenario.TUTORIAL_KEY + TutorialNo.CreatureCreate);
            if (tutorials[i] != null) PlayerPrefs.SetInt(StorageScenario.TUTORIAL_KEY + tutorials[i], 1);
            SignIn.SignInAndLoad(noProfile);

            // The chat server's login is sent on the way into Contents; the server thread records it a moment later.
            Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == scenes[i] && (i != 2 || SignIn.server.receivedCommands.Count > 3)));
            List<string> commands = SignIn.server.receivedCommands;
            Assert.Equal(new[] { "LOGIN", "GAME_LOGIN", "GET_MY_INFO" }, commands.Take(3));
            Assert.Equal(i == 2 ? new[] { "CHAT_LOGIN" } : new string[0], commands.Skip(3));
        }
        // With every tutorial key cleared, the dungeon entered is tutorial dungeon 101 with three
        // areas.
        StorageDungeon dungeon = GSingleton<StorageDungeon>.instance;
        PlayerPrefs.DeleteKey(StorageScenario.TUTORIAL_KEY + TutorialNo.CreatureCreate);
        SignIn.NewDataFolder();
        SignIn.SignInAndLoad(noProfile);
        Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == "Dungeon"));
        Assert.Equal((DungeonProcessorType.TutorialDungeon, 101, 3), (dungeon.dungeonProcessorType, dungeon.currentDungeonNo, dungeon.currentAreaList.Count));
    }

    [Fact]
    public void AnArenaInProgressStopsTheLoadingAfterTheProfile()
    {
        SignIn.NewDataFolder();
        // A duel_snapshot with state 1 and random_count 9 is put into the profile reply ahead of
        // my_info.
        SignIn.SignInAndLoad(SignIn.Replies(r => r.Replace("\"my_info\"", "\"duel_snapshot\":{\"state\":1,\"random_count\":9},\"my_info\"")));

        Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == "Contents"));
        // Only the profile request is sent. State 1 is read as BATTLE and the count 9 is kept.
        Assert.Equal(new[] { "LOGIN", "GAME_LOGIN", "GET_MY_INFO" }, SignIn.server.receivedCommands);
        Assert.Equal((DuelSnapshot.State.BATTLE, 9), (GSingleton<StorageArena>.instance.duelState, GSingleton<StorageArena>.instance.duelSnapshot.random_count));
    }

    [Fact]
    public void EnteringTheDungeonFromThePrologueOrContentsSendsNothing()
    {
        // Entering the dungeon directly, from either scene, must use the data set up by
        // Battle.Setup and send no request.
        foreach (SceneList from in new[] { SceneList.Prologue, SceneList.Contents })
        {
            SignIn.NewDataFolder();
            SignIn.StartServer("{}");
            SceneChanger.curScene = from;
            Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1011, 1019);
            SignIn.MapScenes();
            SceneChanger.ChangeScene(SceneList.Dungeon);

            // Waits until the dungeon's tile data, 16 tiles for this setup, has been built.
            Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == "Dungeon" && GameHandler.data != null && GameHandler.data.tileInfos.Count == 16));
            Assert.Empty(SignIn.server.receivedCommands);
            Assert.Equal((from, SceneList.Dungeon), (SceneChanger.preScene, SceneChanger.curScene));
        }
    }

    [Fact]
    public void TheLoadingScreenShowsARandomCreatureOrHelpImageAndFadesItIn()
    {
        HashSet<string> seen = new HashSet<string>();
        // Tries seeds 0 to 39 until both the creature view and the help view have been drawn. The
        // final assert fails if all 40 seeds showed only one kind.
        for (int seed = 0; seed < 40 && seen.Count < 2; seed++)
        {
            Engine.Reset();
            // The seed makes each round's random pick repeatable.
            UnityEngine.Random.InitState(seed);
            GameObject view = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(SceneLoader.LOADING_VIEW_PATH, typeof(GameObject)));
            LoadingContents loading = view.GetComponentInChildren<LoadingContents>();
            loading.FadeIn();
            // 1.1 seconds of engine time pass before the checks, which expect the shown picture at
            // full alpha.
            Engine.Run(1.1f);

            if (loading._creatureImageParentObject.activeSelf)
            {
                seen.Add("creature");
                string illust = loading._creatureIllust.spriteName;
                // The sprite name is "ui_illust_" followed by the creature number; for example
                // "ui_illust_12" gives 12, which finds the table row.
                int creatureNo = int.Parse(illust.Substring("ui_illust_".Length));
                TableCreatureData creature = TableCreature.GetData(creatureNo);
                Assert.Equal("Illust_01", loading._creatureIllust.atlas.name);
                Assert.Contains(creature.name, loading._creatureName.text);
                Assert.Equal(UIFindFileName.GetElementalIconFileName(creature.elemental), loading._creatureElemental.spriteName);
                Assert.Equal(Localization.Get(creature.race.ToString()), loading._creatureType.text);
                // Exactly one of the five rarity marks is active, at index rarity minus one:
                // rarity 3 lights index 2 only.
                Assert.Equal(new[] { creature.rarity - 1 }, Enumerable.Range(0, 5).Where(i => loading._creatureRarityList[i].activeSelf));
                Assert.Equal(1f, loading._creatureImageParentObject.GetComponent<UISprite>().alpha);
                Assert.False(loading._helpImageParentObject.activeSelf);
            }
            else
            {
                seen.Add("help");
                // Single fails unless exactly one help image is active.
                GameObject help = loading._helpImageList.Single(h => h.activeSelf);
                int index = loading._helpImageList.IndexOf(help);
                // Help images are numbered from 1 in two digits, so index 0 must show Img_Help_01.
                Assert.Equal(string.Format("Img_Help_{0:D2}", index + 1), help.transform.Find("Image/Sprite").GetComponent<UISprite>().spriteName);
                Assert.Equal(1f, loading._helpImageParentObject.GetComponent<UISprite>().alpha);
            }
        }
        Assert.Equal(2, seen.Count);
    }

    [Fact]
    public void NewMarksAreSavedPerUserAndLoadedOnALaterLoginTheSameDay()
    {
        string folder = SignIn.NewDataFolder();
        SignIn.SignInAndLoad(SignIn.Replies());
        Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == "Contents"));
        NewMarkInfo newMarkInfo = GSingleton<NewMarkInfo>.instance;
        // FRIENDSHIP_POINT on, MAIL off and the FREE_ROULETTE event on are the state that Save
        // writes.
        newMarkInfo.SetActiveNewMark(NM_CATEGORY.FRIENDSHIP_POINT, true);
        newMarkInfo.SetActiveNewMark(NM_CATEGORY.MAIL, false);
        newMarkInfo.SetActiveEvent(NM_CATEGORY.FREE_ROULETTE, true);
        Assert.True(newMarkInfo.IsShowNewMark(NM_CATEGORY.FRIENDSHIP_POINT) && newMarkInfo.IsShowNewMark(NM_CATEGORY.FREE_ROULETTE));
        newMarkInfo.Save();
        Assert.True(File.Exists(folder + "/newmarkinfo_1001.data"));

        // The mark is cleared in memory before signing in again, so only the file can bring it
        // back.
        newMarkInfo.SetActiveNewMark(NM_CATEGORY.FRIENDSHIP_POINT, false);
        // The second argument false signs in as a later login on the same day. One category value
        // in the replies is changed from 31 to 0.
        SignIn.SignInAndLoad(SignIn.Replies(r => r.Replace("\"category\": 31", "\"category\": 0")), false);
        Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == "Contents"));
        Assert.False(GSingleton<StorageUser>.instance.isTodayFirstLogin);
        // The saved marks are restored: FRIENDSHIP_POINT is back and MAIL stays off.
        Assert.True(newMarkInfo.IsShowNewMark(NM_CATEGORY.FRIENDSHIP_POINT));
        Assert.False(newMarkInfo.IsShowNewMark(NM_CATEGORY.MAIL));

        newMarkInfo.SetActiveNewMark(NM_CATEGORY.FRIENDSHIP_POINT, false);
        // After the byte at offset 4 of the saved file is overwritten, the next load leaves the
        // saved marks unused, so FRIENDSHIP_POINT stays cleared.
        byte[] file = File.ReadAllBytes(folder + "/newmarkinfo_1001.data");
        file[4] = 2;
        File.WriteAllBytes(folder + "/newmarkinfo_1001.data", file);
        SignIn.SignInAndLoad(SignIn.Replies(r => r.Replace("\"category\": 31", "\"category\": 0")), false);
        Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == "Contents"));
        Assert.False(newMarkInfo.IsShowNewMark(NM_CATEGORY.FRIENDSHIP_POINT));
    }

    [Fact]
    public void TheWelcomePopupShowsOnlyOnTheDaysFirstLoginWithARewardLeft()
    {
        // Replaces the whole received_welcome_rewards array with [true]. The NotEqual check proves
        // the pattern matched.
        string allReceived = SignIn.Replies(r => Regex.Replace(r, "\"received_welcome_rewards\": \\[[^\\]]*\\]", "\"received_welcome_rewards\": [true]"));
        Assert.NotEqual(SignIn.Replies(), allReceived);
        // Cases: the day's first login with a reward left shows the popup, a same-day login does
        // not, and a new day with every reward received does not.
        foreach ((string replies, bool isNewDay, bool isPopup) in new[] { (SignIn.Replies(), true, true), (SignIn.Replies(), false, false), (allReceived, true, false) })
        {
            SignIn.NewDataFolder();
            SignIn.SignInAndLoad(replies, isNewDay);
            Assert.True(SignIn.RunUntil(() => ContentsViewBase.openView != null));
            // One more engine step after the view opens gives the popup its chance to appear.
            Engine.Step();
            Assert.Equal(isPopup, GameObject.Find("UI Root/NewUserWelcomePopup") != null);
            // The direction flag ends up cleared in every case.
            Assert.False(GSingleton<DirectionFlags>.instance.isNewUserWelcomePopup);
        }
    }

    [Fact]
    public void AnErrorReplyStillLetsTheLoadingGoOn()
    {
        SignIn.NewDataFolder();
        // The reply that carried contents_control now carries error code 9 and no contents data.
        SignIn.SignInAndLoad(SignIn.Replies(r => r.Replace("\"contents_control\"", "\"error_code\": 9, \"no_contents_control\"")));

        Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == "Contents"));
        // All 17 requests are still sent, so the error does not stop the chain.
        Assert.Equal(17, SignIn.server.receivedCommands.Count);
    }

    [Fact]
    public void ContentsOnOffOverwritesAllSixFlags()
    {
        ContentsOnOff contents = new ContentsOnOff();
        contents.SetContentsOnOff(new Response.ContentsControl { advent = true, ruins = true, challenge_arena = true, challenge_tower = true, hard_mode = true, hell_mode = true });
        // The second call names only ruins and hell_mode. The four flags that only the first call
        // set are turned back off, not kept.
        contents.SetContentsOnOff(new Response.ContentsControl { ruins = true, hell_mode = true });
        Assert.Equal((false, true, false, false, false, true), (contents._isOpen_Advent, contents._isOpen_Ruins, contents._isOpen_Challenge_arena, contents._isOpen_Challenge_tower, contents._isOpen_Hard_mode, contents._isOpen_Hell_mode));
    }
}
