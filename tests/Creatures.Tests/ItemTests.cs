/*
 * Checks item growth and evolution against the item tables. Exp added through Upgrade raises the
 * level and carries the remainder, and the basic option value changes only when UpdateItemData
 * runs. Evolution swaps the table entry and resets progress.
 */
using Creatures;
using Xunit;

public class ItemTests
{
    [Fact]
    public void AnItemLevelsUpFromTheExpTableAndStopsAtItsMaximum()
    {
        ItemData item = new ItemData(1, 5001, 1, 30, 1, 0, 0);

        // Exp carries over: adding 80 at level 1 gives level 2 with 10 left, and adding 0 changes
        // nothing.
        Assert.Equal(2, item.Upgrade(80));
        Assert.Equal(10, item.curLevelExp);
        Assert.Equal(2, item.Upgrade(0));
        Assert.Equal(10, item.curLevelExp);
        Assert.Equal(4, item.Upgrade(400));
        Assert.Equal(60, item.curLevelExp);
        Assert.Equal(5, item.Upgrade(1000));
        Assert.Equal(510, item.curLevelExp);
        // At the top level, 5, more exp is not kept, so curLevelExp drops from 510 to 0.
        Assert.Equal(5, item.Upgrade(10));
        Assert.Equal(0, item.curLevelExp);
        Assert.Equal(10, item.ItemBasicOptioin.value);
        item.UpdateItemData();
        Assert.Equal(18, item.ItemBasicOptioin.value);
        Assert.Equal("[ffffff]낡은 검[-]", item.ItemName);
    }

    [Fact]
    public void AnEvolvedItemStartsOverAsTheNewItem()
    {
        ItemData item = new ItemData(new creatures.Item { item_id = 7, item_data_id = 5001, level = 3, exp = 40, option_data_id = 2, plus_level = 1, item_lock = true });

        item.Evolution(5002, 0);

        Assert.Equal((7, 5002, 1, 0, 0, false), (item.itemId, item.tableIndex, item.level, item.curLevelExp, item.plusLevel, item.isLock));
        Assert.Equal((CreatureItemType.Protection, CreatureItemGrade.Rare), (item.type, item.itemGrade));
        Assert.Equal(2, item.SwapItemData().option_data_id);
    }
}
