/*
 * Builds dungeon battles for tests. Setup resets the engine, points saved data at a new temporary
 * folder and fills the dungeon storage singletons. Start adds GameHandler and steps one frame so
 * its Start runs. Place puts creatures into GameHandler.data's team lists and tiles. Calls go
 * Setup, then Start, with Place either inside Start's callback or after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Creatures;
using UnityEngine;

/// <summary>
/// Starts the dungeon scene's GameHandler on a fresh engine and puts creatures on its board.
/// </summary>
static class Battle
{
    public static void Setup(DungeonProcessorType type, int regionNo, params int[] areaList)
    {
        Engine.Reset();
        // A new folder on each call keeps files saved by one test from being read by the next. The
        // folder is created before the tutorial flag below is stored.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "creatures-test-" + Guid.NewGuid().ToString("N"));
        // These battles are past the big boss tutorial that dungeon 101 runs.
        Directory.CreateDirectory(Application.persistentDataPath);
        GSingleton<StorageScenario>.instance.SetCompletedTutorial(TutorialNo.CombatBigboss);
        StorageDungeon storage = GSingleton<StorageDungeon>.instance;
        storage.dungeonProcessorType = type;
        storage.currentWorldNo = 1;
        storage.currentRegionNo = regionNo;
        storage.currentDungeonNo = 101;
        storage.currentAreaList = new List<int>(areaList);
        // The lists held in the singletons are emptied so that buffs and creatures from an earlier
        // test do not enter this battle.
        storage.userBuffList.Clear();
        GSingleton<StorageUser>.instance.invenCreatures.Clear();
        GSingleton<StorageUser>.instance.userId = 0;
        GSingleton<AccountInfo>.instance.mySnsID = string.Empty;
    }

    /// <summary>
    /// Adds GameHandler and runs the first frame, where its Start sets the battle up.
    /// </summary>
    public static GameHandler Start(Action beforeStart = null)
    {
        GameHandler handler = new GameObject("GameHandler").AddComponent<GameHandler>();
        // The callback runs after the component exists but before the first step, so any state it
        // changes is in place when Start runs.
        if (beforeStart != null) beforeStart();
        Engine.Step();
        return handler;
    }

    public static CreatureActivatior Place(TeamEnum team, int tableNo, params int[] tiles)
    {
        CreatureActivatior creature = new GameObject("Creature" + tableNo).AddComponent<CreatureActivatior>();
        CreatureGameData data = creature.GetCreatureGameData();
        TableCreatureData table = TableCreature.GetData(tableNo);
        data.tableIndex = tableNo;
        // The first argument is the table number modulo 100, so 110000003 gives 3.
        data.creaturedata = new CreatureData(tableNo % 100, tableNo, 1, CreatureType.None);
        data.teamSide = team;
        data.elemental = table.elemental;
        data.raceType = table.race;
        data.classType = table.classType;
        data.hp = data.maxHP = table.hp;
        data.attack = table.attack;
        data.defense = table.defense;
        data.tileIndexArray = tiles;
        GameHandler.data.GetTeamList(team).Add(creature);
        foreach (int tile in tiles)
            GameHandler.data.SetTileInfo(tile, tiles.Length == 4 ? TileAttr.BigBoss : TileAttr.Creature, creature);
        return creature;
    }
}
