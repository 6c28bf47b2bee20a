/*
 * Tests FormationDeck against a fresh inventory. NewDeck clears the user's creatures, sets the
 * deck cost cap and adds five creatures, the fifth sharing the first's table number. Each
 * ChangeFormation or UnEquipFormation returns whether the slot change was accepted, and refusals
 * are shown as a global system popup, which PopupText reads.
 */
using Creatures;
using Xunit;
using Formation = creatures.CreatureLocationCategory_Type;

public class DeckTests
{
    static FormationDeck NewDeck(int maxDeckCost)
    {
        StorageUser user = GSingleton<StorageUser>.instance;
        user.invenCreatures.Clear();
        user.maxDeckCost = maxDeckCost;
        for (int i = 1; i <= 4; i++)
            user.AddCreature(i, 110000000 + i, 1, CreatureType.None);
        // Creature 5 uses creature 1's table entry, which the duplicate test relies on.
        user.AddCreature(5, 110000001, 1, CreatureType.None);
        return new FormationDeck(1);
    }

    static string PopupText(string label)
    {
        return UnityEngine.GameObject.Find("GlobalSystemPopup/" + label).GetComponent<UILabel>().text;
    }

    [Fact]
    public void SlotsAreSetSwappedAndRemoved()
    {
        FormationDeck deck = NewDeck(40);

        Assert.True(deck.ChangeFormation(Formation.Leader, 1));
        Assert.True(deck.ChangeFormation(Formation.Member1, 2));
        Assert.True(deck.ChangeFormation(Formation.Member2, 3));
        // Creatures 1, 2 and 3 together cost 27.
        Assert.Equal(27, deck.GetDeckTotalCost());

        // Passing two slots swaps their creatures, so 1 and 2 trade the Leader and Member1 slots.
        Assert.True(deck.ChangeFormation(Formation.Member1, Formation.Leader));
        Assert.Equal((2, 1), (deck.GetCreatureData(Formation.Leader).creatureId, deck.GetCreatureData(Formation.Member1).creatureId));
        Assert.True(deck.UnEquipFormation(Formation.Member2));
        // An unequipped creature reports Formation.None.
        Assert.Equal(Formation.None, deck.GetCreatureFormationById(3));
        Assert.Equal(Formation.Member1, deck.GetCreatureFormationById(1));
    }

    [Fact]
    public void TheLeaderSlotIsNeverLeftEmpty()
    {
        FormationDeck deck = NewDeck(40);
        deck.ChangeFormation(Formation.Leader, 1);

        Assert.False(deck.UnEquipFormation(Formation.Leader));
        Assert.False(deck.ChangeFormation(Formation.Leader, 0));
        // Swapping the leader with the empty Member2 counts as emptying it. All three refusals
        // leave creature 1 in place and show the same message.
        Assert.False(deck.ChangeFormation(Formation.Leader, Formation.Member2));
        Assert.Equal(1, deck.GetCreatureData(Formation.Leader).creatureId);
        Assert.Equal("리더 자리는 비워둘 수 없습니다.", PopupText("Label_Content"));
    }

    [Fact]
    public void ACreatureOverTheDeckCostIsRefused()
    {
        FormationDeck deck = NewDeck(31);
        deck.ChangeFormation(Formation.Leader, 1);
        deck.ChangeFormation(Formation.Member1, 2);

        // With a cap of 31, adding creature 4 to creatures 1 and 2 goes over, so the slot stays
        // empty. Replacing 2 with 4 instead gives 24, which is under the cap until the cap drops
        // to 23.
        Assert.False(deck.ChangeFormation(Formation.Member2, 4));
        Assert.Null(deck.GetCreatureData(Formation.Member2));
        Assert.Equal(("주의", "덱 코스트를 넘었습니다."), (PopupText("Label_Title"), PopupText("Label_Content")));

        Assert.True(deck.ChangeFormation(Formation.Member1, 4));
        Assert.Equal(24, deck.GetDeckTotalCost());
        Assert.False(deck.IsCostOverCheck());
        GSingleton<StorageUser>.instance.maxDeckCost = 23;
        Assert.True(deck.IsCostOverCheck());
    }

    [Fact]
    public void TwoOfTheSameCreatureInADeckAreADuplicate()
    {
        FormationDeck deck = NewDeck(40);
        deck.ChangeFormation(Formation.Leader, 1);
        deck.ChangeFormation(Formation.Member1, 2);

        // IsDuplicationCheck takes a table number and is true when a deck creature has it. The
        // game start check fails only once creature 5 joins creature 1 in the deck.
        Assert.True(deck.IsDuplicationCheck(110000001));
        Assert.False(deck.IsDuplicationCheck(110000003));
        Assert.False(deck.IsDuplicationCheckForGameStart());
        deck.ChangeFormation(Formation.Member2, 5);
        Assert.True(deck.IsDuplicationCheckForGameStart());
    }
}
