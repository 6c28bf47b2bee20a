/*
 * Checks how a dungeon battle is built from storage and how it is saved and resumed. It also
 * covers how arena and replay battles draw one seeded random sequence, and how bought buffs are
 * split between the teams. Each test calls Battle.Setup with a processor type, a region and area
 * indices, may change GSingleton storage or pass a callback, and then calls Battle.Start. It reads
 * results from GameHandler.data, rule, direction or dungeonUI. A save needs
 * InitializeSaveCashingData before SaveGameData. It writes two files under
 * Application.persistentDataPath, and the version check on those files decides whether a run
 * resumes or its files are deleted.
 */
using Formation = creatures.CreatureLocationCategory_Type;
using System.Collections.Generic;
using System.IO;
using Creatures;
using creatures;
using UnityEngine;
using Xunit;

public class DungeonTests
{
    [Fact]
    public void SinglePlaySetsUpFromTheStoredDungeon()
    {
        Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1011, 1012, 1019);
        // A stored arena wave count of 7 is expected to come out as a waveCount of 8.
        GSingleton<StorageUser>.instance.arenaWaveCount = 7;
        Battle.Start();

        DungeonData data = GameHandler.data;
        Assert.Equal((101, RegionType.Story), (data._currentDungeonNo, data.regionType));
        Assert.Equal(new[] { 1011, 1012, 1019 }, data.areaList);
        Assert.Equal((TeamEnum.BlueTeam, TeamEnum.RedTeam, TeamEnum.BlueTeam), (data.playerTeam, data.enemyTeam, data.currentTeam));
        // The player team holds the first turn, so its count is 1 and the enemy's is 0.
        Assert.Equal((1, 0), (data.playerTurnCount, data.enemyTurnCount));
        Assert.Equal((8, 30), (data.waveCount, data.carenaLimitTurnCount));
        Assert.True(data.isEnemyAIMode);
        Assert.Equal(16, data.tileInfos.Count);
        // The field skill mark takes the Fire UI colour under this setup.
        Assert.Equal(UIColor.GetUIColor(ElementalType.Fire), GameHandler.direction.skillValue._fieldSkillMarkColor);
    }

    [Fact]
    public void ABlitzAreaLetsTheEnemyMoveFirst()
    {
        // With area 1013 first, the red team starts and the enemy turn count becomes 1 instead of
        // the player's.
        Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1013, 1019);
        Battle.Start();

        Assert.Equal(TeamEnum.RedTeam, GameHandler.data.currentTeam);
        Assert.Equal((0, 1), (GameHandler.data.playerTurnCount, GameHandler.data.enemyTurnCount));
    }

    [Fact]
    public void AnArenaBattleDrawsWhatTheOtherSideDrawsAndAReconnectCatchesUp()
    {
        Battle.Setup(DungeonProcessorType.ArenaDungeon, 3, 4011);
        StorageArena arena = GSingleton<StorageArena>.instance;
        // With isBlueTeam false the player is on red. An arena battle also runs at a base speed of
        // 2.
        arena.isBlueTeam = false;
        arena.randomSeed = 20261214;
        arena.duelState = DuelSnapshot.State.NONE;
        Battle.Start();

        DungeonData data = GameHandler.data;
        Assert.Equal((TeamEnum.RedTeam, TeamEnum.BlueTeam, 2f), (data.playerTeam, data.enemyTeam, data.baseGameSpeed));
        // A separate generator given the same seed must match the next 20 draws of
        // GetRandomByServer, so both sides of the duel get the same numbers.
        NorreNor.Random otherSide = new NorreNor.Random();
        otherSide.SetSeed(20261214);
        for (int i = 0; i < 20; i++)
            Assert.Equal((int)otherSide.NextRand(0, 100), data.GetRandomByServer(0, 100));

        arena.duelState = DuelSnapshot.State.BATTLE;
        arena.currentTeam = TeamEnum.RedTeam;
        arena.duelSnapshot = new DuelSnapshot { random_count = 57 };
        arena.syncSerialCount = 12;
        // The reconnect skips the battle's generator forward to draw number 57 of the seed. The 20
        // draws already made count toward it, so the test advances its own generator 37 more
        // before comparing.
        data.InitPvPDataReconnect();

        for (int i = 20; i < 57; i++)
            otherSide.NextRand(0, 100);
        Assert.Equal((int)otherSide.NextRand(0, 100), data.GetRandomByServer(0, 100));
        Assert.Equal((true, TeamEnum.RedTeam, 12), (data.isPvPReconnectGame, data.currentTeam, data.syncCount));
    }

    [Fact]
    public void AReplayStartsFromBlueWithItsRecordedSeed()
    {
        Battle.Setup(DungeonProcessorType.ReplayDungeon, 3, 4011);
        // The callback sets the replay record before the start reads it. The recorded red side
        // becomes the player team, but the current team is still blue.
        Battle.Start(() => GameHandler.replay.currentReplay = new ReplayData { _isBlueTeam = false, _randomSeed = 99 });

        NorreNor.Random recorded = new NorreNor.Random();
        recorded.SetSeed(99);
        Assert.Equal((TeamEnum.RedTeam, TeamEnum.BlueTeam), (GameHandler.data.playerTeam, GameHandler.data.currentTeam));
        Assert.Equal((int)recorded.NextRand(3, 9), GameHandler.data.GetRandomByServer(3, 9));
    }

    [Fact]
    public void BoughtBuffsGoToThePlayersCreaturesAndLevelReductionToTheEnemy()
    {
        Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1011, 1019);
        // Three stored entries turn into the two skill ids 1004 and 1005, so the list is not one
        // id per entry.
        GSingleton<StorageDungeon>.instance.userBuffList.AddRange(new[] { 3001, 3003, 3002 });
        Battle.Start();
        CreatureActivatior blue = Battle.Place(TeamEnum.BlueTeam, 110000001, 4);
        CreatureActivatior red = Battle.Place(TeamEnum.RedTeam, 110000003, 7);

        Assert.Equal(new List<int> { 1004, 1005 }, GameHandler.data.userBuffSkillIdList);
        // The player's creature gets a 0.2 damage multiplier and no level reduction. The red
        // creature gets a level reduction of 2 and no multiplier.
        GameHandler.data.ApplyBuyingBuffSkillForPlayerCreature();
        GameHandler.data.ApplyBuyingBuffSkill(red);

        Assert.Equal(0.2f, blue.GetCreatureGameData().buffData._skillDamageIncreaseMulti);
        Assert.Equal(0, blue.GetCreatureGameData().buffData._reduceLvValue);
        Assert.Equal((2, 0f), (red.GetCreatureGameData().buffData._reduceLvValue, red.GetCreatureGameData().buffData._skillDamageIncreaseMulti));
        Assert.Equal(new List<int> { 1004, 1005 }, GameHandler.dungeonUI.userBuffIconList);
        Assert.True(GameHandler.data.isEnableBuyingUserBuff);
    }

    [Fact]
    public void ARaidGetsNoBoughtBuffs()
    {
        // Region 2 is the raid case: a stored buff is not applied, and buying buffs is turned off.
        Battle.Setup(DungeonProcessorType.StoryDungeon, 2, 3011);
        GSingleton<StorageDungeon>.instance.userBuffList.Add(3001);
        Battle.Start();
        CreatureActivatior blue = Battle.Place(TeamEnum.BlueTeam, 110000001, 4);

        GameHandler.data.ApplyBuyingBuffSkillForPlayerCreature();

        Assert.Empty(blue.GetCreatureGameData().buffData._buffSkillIdList);
        Assert.False(GameHandler.data.isEnableBuyingUserBuff);
    }

    [Fact]
    public void AStoryDungeonIsSavedAndResumed()
    {
        Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1011, 1012, 1019);
        Battle.Start();
        CreatureActivatior blue = Battle.Place(TeamEnum.BlueTeam, 110000002, 5);
        blue.GetCreatureGameData().hp = 345;
        Battle.Place(TeamEnum.RedTeam, 110000003, 6);
        DungeonData data = GameHandler.data;
        data.currentAreaOrder = 1;
        data.acquireGold = 250;
        data.userBuffSkillIdList.Add(1004);
        // Caching has to come after the values above, or the save would not hold the area order,
        // gold, buff and creatures set here.
        data.InitializeSaveCashingData();
        data.SaveGameData();

        // The file names end in __0, and both the game file and the creature file must exist.
        Assert.True(File.Exists(Application.persistentDataPath + "/dungeonsave_game__0.data"));
        Assert.True(File.Exists(Application.persistentDataPath + "/dungeonsave_creature__0.data"));

        string savedPath = Application.persistentDataPath;
        // The reset is followed by putting the old path back, so the next start looks in the
        // directory where the save was written.
        Engine.Reset();
        Application.persistentDataPath = savedPath;
        // The dungeon number is set to 102 to show that resuming replaces it with the saved 101.
        GSingleton<StorageDungeon>.instance.currentDungeonNo = 102;
        Battle.Start();

        data = GameHandler.data;
        Assert.Equal((101, 1, 250), (data._currentDungeonNo, data.currentAreaOrder, data.acquireGold));
        Assert.Equal(101, GSingleton<StorageDungeon>.instance.currentDungeonNo);
        Assert.Equal(new[] { 1011, 1012, 1019 }, data.areaList);
        Assert.Equal((1, 1), (data.continuePlayerDataList.Count, data.continueEnemyDataList.Count));
        // The creature's hp of 345 and its tile index of 5 come back from the creature file.
        Assert.Equal((345, 5), (data.continuePlayerDataList[0]._gameData.hp, data.continuePlayerDataList[0]._gameData.tileIndexArray[0]));
        Assert.Equal(new List<int> { 1004 }, data.userBuffSkillIdList);
        Assert.Equal(16, data.tileInfos.Count);
    }

    [Fact]
    public void ASaveLoadedAfterTheRunWasCachedReplacesItsAreasDropsAndCreatures()
    {
        Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1011, 1012, 1019);
        Battle.Start();
        Battle.Place(TeamEnum.BlueTeam, 110000002, 5);
        GameHandler.data.acquireDropDataList.Add(new DungeonDropData { _itemtype = ItemType.Skill, _tableIndex = 1001 });
        GameHandler.data.InitializeSaveCashingData();
        GameHandler.data.SaveGameData();
        string savedPath = Application.persistentDataPath;

        Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1011, 1019);
        Battle.Start();
        Battle.Place(TeamEnum.BlueTeam, 110000002, 5);
        DungeonData data = GameHandler.data;
        data.acquireDropDataList.Add(new DungeonDropData { _itemtype = ItemType.Skill, _tableIndex = 1001 });
        // The second run is cached with two areas and one drop before the saved files are copied
        // in.
        data.InitializeSaveCashingData();
        foreach (string name in new[] { "/dungeonsave_game__0.data", "/dungeonsave_creature__0.data" })
            File.Copy(savedPath + name, Application.persistentDataPath + name);

        // Loading replaces rather than appends: the areas become the three saved ones, and there
        // is still one drop and one creature.
        Assert.True(data.LoadGameData());
        Assert.Equal(new[] { 1011, 1012, 1019 }, data.areaList);
        Assert.Equal(new[] { 1011, 1012, 1019 }, data.gameProcessData._areaListSave);
        Assert.Equal((1, 1, 1), (data.acquireDropDataList.Count, data.gameProcessData._acquireDropDataSaveList.Count, data.continuePlayerDataList.Count));
    }

    [Fact]
    public void ASaveOfAnotherVersionIsDeletedAndNotResumed()
    {
        Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1011, 1019);
        Directory.CreateDirectory(Application.persistentDataPath);
        // Both files are written with the process data type and a version value of 7, which the
        // start is expected to reject; it deletes both files and reports no save.
        foreach (string name in new[] { "/dungeonsave_game__0.data", "/dungeonsave_creature__0.data" })
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(Application.persistentDataPath + name)))
            {
                writer.Write((int)GameDataType.GameSaveDataForProcess);
                writer.Write(7);
            }
        }
        Battle.Start();

        Assert.False(File.Exists(Application.persistentDataPath + "/dungeonsave_game__0.data"));
        Assert.False(File.Exists(Application.persistentDataPath + "/dungeonsave_creature__0.data"));
        Assert.False(GameHandler.data.IsHaveSaveData());
    }

    [Fact]
    public void AnOldVersionLoadedFromItsOwnPathDeletesOnlyThatFileAndTheGameDataNameLeavesTheSavePath()
    {
        Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1011, 1019);
        Battle.Start();
        GameHandler.data.InitializeSaveCashingData();
        GameHandler.data.SaveGameData();
        string old = Application.persistentDataPath + "/old.data";
        using (BinaryWriter writer = new BinaryWriter(File.Create(old)))
        {
            writer.Write((int)GameDataType.GameSaveDataForProcess);
            writer.Write(7);
        }

        // Loading from its own path reports NotSameVersion and deletes only that file, while the
        // battle's real save still exists afterwards.
        Assert.Equal(GameDataError.NotSameVersion, GameHandler.data.gameProcessData.LoadFile(old));
        Assert.False(FileVersion.CheckVersion(old));
        Assert.False(File.Exists(old));
        Assert.True(GameHandler.data.IsHaveSaveData());

        GameSaveDataForProcess save = new GameSaveDataForProcess(GameDataType.GameSaveDataForProcess);
        // The file name and the full save path differ: GetFileName gives gamedata_0, while
        // GetFileFullPath gives dungeonsave_game__0.
        Assert.Equal(Application.persistentDataPath + "/gamedata_0.data", save.GetFileName());
        Assert.Equal(Application.persistentDataPath + "/dungeonsave_game__0.data", save.GetFileFullPath());
    }

    [Fact]
    public void RaidAndArenaBattlesAreNotSaved()
    {
        // A story setup in region 2 and an arena setup both go through the full save call, and
        // neither may leave a file.
        foreach ((DungeonProcessorType type, int region) in new[] { (DungeonProcessorType.StoryDungeon, 2), (DungeonProcessorType.ArenaDungeon, 3) })
        {
            Battle.Setup(type, region, 3011);
            Battle.Start();
            GameHandler.data.InitializeSaveCashingData();
            GameHandler.data.SaveGameData();

            Assert.False(GameHandler.data.IsHaveSaveData());
            Assert.False(File.Exists(Application.persistentDataPath + "/dungeonsave_game__0.data"));
        }
    }

    [Fact]
    public void TestModeTurnsOnTheTestMenuLoadsTheOptionsAndMakesTestCreatures()
    {
        Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1011, 1019);
        StorageGameOption option = GSingleton<StorageGameOption>.instance;
        option.isPushOn = false;
        // The option is saved with push off and then turned on in memory only. The test-mode start
        // is expected to load it back, so push reads false.
        option.SaveFile();
        option.isPushOn = true;
        // The callback runs before setup, so test mode and AI mode are both set when the battle is
        // built.
        Battle.Start(() => { GameHandler.rule.isTestMode = true; GameHandler.rule._isNpcAIMode = false; });

        Assert.True(GameHandler.rule._isEnableTestMenu);
        Assert.False(option.isPushOn);
        Assert.False(GameHandler.data.isEnemyAIMode);
        // Test mode fills the inventory with four creatures and places them in the formation deck,
        // from Leader 110000001 to Member3 110000004.
        Assert.Equal(4, GSingleton<StorageUser>.instance.invenCreatures.Count);
        Assert.Equal(110000001, FormationDeck.current.GetCreatureData(Formation.Leader).tableIndex);
        Assert.Equal(110000004, FormationDeck.current.GetCreatureData(Formation.Member3).tableIndex);

        GameHandler.rule._challengeArenaLimitTurn = 12;
        // The editor update pushes the limit of 12 into both the battle data and the UI.
        // Initialize then sets the rule back to 30.
        GameHandler.rule.UpdateCArenaLimitTurnForEditor();
        Assert.Equal((12, 12), (GameHandler.data.carenaLimitTurnCount, GameHandler.dungeonUI.carenaTurnCount));
        GameHandler.rule.Initialize();
        Assert.Equal(30, GameHandler.rule._challengeArenaLimitTurn);
    }
}
