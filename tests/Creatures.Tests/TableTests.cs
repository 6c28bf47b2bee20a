/*
 * Checks the table classes that are built from tab-separated resource files: their static getters,
 * list columns, random area composition, localized text, float parsing under another culture, and
 * the exceptions on unknown or duplicate row numbers. Some tests point Resources.root at a
 * temporary folder holding a single file, or change the language or the current culture. Those
 * tests restore the setting in a finally block, so that later tests read the shipped resources in
 * Korean again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Creatures;
using UnityEngine;
using Xunit;

public class TableTests
{
    [Fact]
    public void TablesAnswerTheirGettersFromTheirResources()
    {
        // Each getter looks up a row by its number and answers one column of it, typed as an int,
        // float, enum or list.
        Assert.Equal(300, TableInitData.GetApChargeTime(1));
        Assert.Equal(0.05f, TableInitData.GetDefaultCriticalRate(1));
        Assert.Equal(new List<int> { 100, 120, 150 }, TableInitData.GetDealingForGradeList(1));
        Assert.Equal(7001, TableInitCost.GetSmsPurchaseItemNo(1));
        Assert.Equal(4.99f, TableTierPrice.GetCurrencyUSD(5));
        Assert.Equal(5900f, TableTierPrice.GetCurrencyKRW(5));
        Assert.Equal(ShopCategory.Charge, TableStoreInfo.GetStoreType(2));
        Assert.Equal(200, TableStarReward.GetRewardAmount(2));
        Assert.Equal(new List<int> { 101, 102 }, TableStartSetting.GetCreatureList(1));
        Assert.Equal(new List<int> { 12, 13, 14 }, TableCreatureSpawnPoint.GetBTeamSpawnPointList(1));
        Assert.Equal(SkillSecondaryType.HealRatio, TableCreatureSkill.GetSecondaryType(1003));
        Assert.Equal(0.1f, TableAbility.GetBaseRatio(1));
    }

    [Fact]
    public void UpgradeListsSkipTheEmptyCells()
    {
        // Only filled cells go into the lists, so three values come back and the gold cost list
        // has three entries. GetUpgradeCostGoldByOrder(1, 2) picks one of those entries by its
        // order.
        Assert.Equal(new List<int> { 100, 90, 80 }, TableCreatureUpgrade.GetUpgradeRateList(1));
        Assert.Equal(new List<int> { 0, 2, 4 }, TableCreatureUpgrade.GetUpgradeFailBonusList(1));
        Assert.Equal(4000, TableCreatureUpgrade.GetUpgradeCostGoldByOrder(1, 2));
        Assert.Equal(3, TableCreatureUpgrade.GetUpgradeCostGoldList(1).Count);
    }

    [Fact]
    public void ComposeRandomAreaDrawsFromTheListsOrKeepsTheirOrder()
    {
        // For area 101 the first two numbers are drawn at random from 1011, 1012 and 1013, so the
        // test checks only that each one belongs to that set. The last number is fixed at 1019.
        List<int> random = TableDungeon.ComposeRandomArea(101);
        Assert.Equal(3, random.Count);
        Assert.All(random.GetRange(0, 2), no => Assert.Contains(no, new[] { 1011, 1012, 1013 }));
        Assert.Equal(1019, random[2]);

        // Area 102 comes back in its listed order, and area 103 has a single entry.
        Assert.Equal(new List<int> { 1021, 1022, 1029 }, TableDungeon.ComposeRandomArea(102));
        Assert.Equal(new List<int> { 1031 }, TableDungeon.ComposeRandomArea(103));
    }

    [Fact]
    public void ChangingTheLanguageGivesTheOtherLanguagesText()
    {
        // Before any switch, the getters answer in Korean.
        Assert.Equal("초원 입구", TableDungeon.GetDungeonName(101));
        Assert.Equal("불꽃 베기", TableCreatureSkill.GetName(1001));
        Assert.Equal("피해 감소", TableAbility.GetName(1));
        try
        {
            // After ChangeLanguage, the name and description getters of every table answer in
            // English, including the daily quest, retention reward and store tables.
            GSingleton<StringTableLoader>.instance.ChangeLanguage(Language.English);

            Assert.Equal("Meadow Gate", TableDungeon.GetDungeonName(101));
            Assert.Equal("A hill of many rocks", TableDungeon.GetDungeonDescription(103));
            Assert.Equal("Flame Slash", TableCreatureSkill.GetName(1001));
            Assert.Equal("Reduces damage taken by 10%", TableAbility.GetDescription(1));
            Assert.Equal("Clear 3 dungeons", TableDailyQuest.GetName(1));
            Assert.Equal("Dinner reward", TableDailyRetentionReward.GetDescriptionByOrder(1, 1));
            Assert.Equal("550 Gems", TableStoreInfo.GetName(2));
            Assert.Equal("Get 100 gems", TableStoreInfoMycard.GetDescription(1));

            // Switching back brings the Korean names and descriptions back.
            GSingleton<StringTableLoader>.instance.ChangeLanguage(Language.Korean);
            Assert.Equal("고요한 숲", TableDungeon.GetDungeonName(102));
            Assert.Equal(("피해 감소", "받는 피해를 10% 줄인다"), (TableAbility.GetName(1), TableAbility.GetDescription(1)));
            Assert.Equal("보석 100개", TableStoreInfo.GetName(1));
        }
        finally
        {
            // The language is held by a shared singleton and read by every test of table text, so
            // it is reset to Korean even when an assertion fails.
            GSingleton<StringTableLoader>.instance.ChangeLanguage(Language.Korean);
        }
    }

    [Fact]
    public void FloatCellsReadTheSameWhereTheDecimalSeparatorIsAComma()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            // de-DE uses a comma as its decimal separator. The asserts show that cells written as
            // 0.1 still read as 0.1 under it, so the parsing does not follow the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Assert.Equal(0.1f, new TableAbilityData(Row("162_Ability", 1)).baseRatio);
            Assert.Equal(0.05f, new TableInitDataData(Row("102_InitData", 1)).defaultCriticalRate);
            Assert.Equal(0.1f, new TableCreatureSkillData(Row("120_CreatureSkill", 1)).increaseMulti);
            Assert.Equal(1.5f, new TableVipBenefitData(Row("530_VipBenefit", 2)).vipAutoSpeedRate);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    /// <summary>
    /// Reads one line of a shipped table file and splits it on tabs. Row 0 is the header, so row 1
    /// is the first data row.
    /// </summary>
    static string[] Row(string table, int row)
    {
        return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources/TableData", table + ".txt"))[row].Split('\t');
    }

    [Fact]
    public void AnUnknownRowNumberThrows()
    {
        // An unknown row number throws KeyNotFoundException instead of giving a default value.
        Assert.Throws<KeyNotFoundException>(() => TableInitData.GetApChargeTime(2));
        Assert.Throws<KeyNotFoundException>(() => TableDungeon.GetDungeonName(999));
        Assert.Throws<KeyNotFoundException>(() => TableCreatureSkill.GetRange(999));
    }

    [Fact]
    public void ADuplicateRowNumberStopsTheTableLoading()
    {
        // The only star reward file on the path has two rows both numbered 1, and building a new
        // TableStarReward from it throws ArgumentException.
        string folder = WithResources("TableData/509_StarReward.txt",
            "no\ttier\tf\tv\ttype\trewardNo\tamount\tlinked\n1\t1\t1\t1\t1\t0\t10\t-1\n1\t2\t1\t1\t1\t0\t20\t-1\n");
        try
        {
            Assert.Throws<ArgumentException>(() => new TableStarReward());
        }
        finally
        {
            // Resources.root is pointed back at the build output's Resources folder before the
            // temporary folder is deleted.
            Resources.root = Path.Combine(AppContext.BaseDirectory, "Resources");
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void ALocalizedTableDoesNotLoadALanguageItHasLoaded()
    {
        Assert.Equal("초원 입구", TableDungeon.GetDungeonName(101));
        // This Korean sheet would give X as dungeon 101's name if it were read.
        string folder = WithResources("TableDataLocalize/201_Dungeon_Korean.txt", "no\tname\tdifficulty\tdescription\n101\tX\tY\tZ\n");
        try
        {
            // Korean is already loaded, so reloading it leaves the old text and the file written
            // above is never read.
            TableDungeon.instance.ReloadStringSheet(Language.Korean);
            Assert.Equal("초원 입구", TableDungeon.GetDungeonName(101));
        }
        finally
        {
            Resources.root = Path.Combine(AppContext.BaseDirectory, "Resources");
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Writes one file at the given relative path under a new temporary folder and points
    /// Resources.root at that folder. Until the caller restores the root, only that file can be
    /// found. The caller also deletes the folder.
    /// </summary>
    static string WithResources(string path, string text)
    {
        string folder = Path.Combine(Path.GetTempPath(), "res-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, path)));
        File.WriteAllText(Path.Combine(folder, path), text);
        Resources.root = folder;
        return folder;
    }
}
