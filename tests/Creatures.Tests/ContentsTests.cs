/*
 * Drives the signed-in contents scene through its UI. SignIn.EnterContents reaches the main view,
 * and clicks go through SignIn.Click followed by one engine step so that the click's handlers and
 * refreshes run. Checks read objects and labels under UI Root, and the badge and view state in the
 * NewMarkInfo and ContentsViewBase singletons. A badge is read as the presence of a NewMark child,
 * and server traffic is read from SignIn.server's recorded commands.
 */
using System;
using System.Linq;
using Creatures;
using UnityEngine;
using Xunit;

public class ContentsTests
{
    /// <summary>
    /// Paths are relative to UI Root. The result is null when no active object is at that path,
    /// which the tests use to check that a popup or badge is gone.
    /// </summary>
    static GameObject Find(string path)
    {
        return GameObject.Find("UI Root/" + path);
    }

    static string Text(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    static bool IsNewMark(string icon)
    {
        // Icon is a path under MainUIView, such as SpecialBox/Icon_FirstPurchase; the badge counts
        // as shown only when its NewMark object is found.
        return Find("MainUIView/" + icon + "/NewMark") != null;
    }

    static void Click(string path)
    {
        SignIn.Click("UI Root/" + path);
        Engine.Step();
    }

    [Fact]
    public void TheMenuOpensEachViewAndTheBackKeyReturnsToTheMainView()
    {
        SignIn.EnterContents();
        string[] buttons = { "Button_Main", "Button_Creature", "Button_Achievements", "Button_Option" };
        foreach (ViewNo viewNo in Enum.GetValues(typeof(ViewNo)))
        {
            // The buttons array is indexed by the enum value, so it must list the buttons in
            // ViewNo's order.
            Click("MainUIView/MenuList/" + buttons[(int)viewNo]);
            Assert.Equal(ContentsViewBase.GetView(viewNo), ContentsViewBase.openView);
            // The MainUIView object is present only while the main view is open and absent for
            // every other view.
            Assert.Equal(viewNo == ViewNo.MainUIView, Find("MainUIView") != null);
            Assert.NotNull(Find(viewNo.ToString()));

            SignIn.Key(KeyCode.Escape);
            Assert.Equal(ContentsViewBase.GetView(ViewNo.MainUIView), ContentsViewBase.openView);
            // Returning through Button_Main restores the same starting state before the next view
            // is tried.
            Click("MainUIView/MenuList/Button_Main");
        }
    }

    [Fact]
    public void TheIconBoxesCloseFromTheirIconBoxAndRefreshTheirBadges()
    {
        SignIn.EnterContents();
        NewMarkInfo newMark = GSingleton<NewMarkInfo>.instance;
        Click("MainUIView/Button_Special");
        Assert.True(IsNewMark("SpecialBox/Icon_FirstPurchase") && IsNewMark("SpecialBox/Icon_GachaPayBack") && IsNewMark("Button_Special"));

        // Clearing the marks does not change the badges yet; closing the box is what refreshes
        // them, as the next asserts show.
        newMark.SetActiveNewMark(NM_CATEGORY.EVENT_FIRST_PURCHASE, false);
        newMark.SetActiveNewMark(NM_CATEGORY.EVENT_PAYBACK_GACHA, false);
        Click("MainUIView/SpecialBox/Button_Close");
        Assert.Null(Find("MainUIView/SpecialBox"));
        Assert.False(IsNewMark("Button_Special"));
        // With only the first purchase mark set again, reopening the box shows just that icon's
        // badge, so the box reads the marks each time it opens.
        newMark.SetActiveNewMark(NM_CATEGORY.EVENT_FIRST_PURCHASE, true);
        Click("MainUIView/Button_Special");
        Assert.True(IsNewMark("SpecialBox/Icon_FirstPurchase") && !IsNewMark("SpecialBox/Icon_GachaPayBack"));

        Assert.True(IsNewMark("Button_Menu"));
        // Clearing the mail mark removes the menu badge once the menu box has been opened and
        // closed.
        newMark.SetActiveNewMark(NM_CATEGORY.MAIL, false);
        Click("MainUIView/Button_Menu");
        Click("MainUIView/MenuBox/Button_Close");
        Assert.Null(Find("MainUIView/MenuBox"));
        Assert.False(IsNewMark("Button_Menu"));
    }

    [Fact]
    public void TheFirstPurchasePopupClearsItsMarkAndOpensTheShopOnCharge()
    {
        SignIn.EnterContents();
        Click("MainUIView/Button_Special");
        Click("MainUIView/SpecialBox/Icon_FirstPurchase");
        Assert.Equal("purchase_event_01", Find("FirstPurchaseEventPopup/Background/RewardImage").GetComponent<UISprite>().spriteName);

        Click("FirstPurchaseEventPopup/Button_GoShop");
        // Going to the shop closes the popup and clears the first purchase mark. The Special
        // button keeps its badge because the payback mark is still set.
        Assert.Null(Find("FirstPurchaseEventPopup"));
        Assert.False(GSingleton<NewMarkInfo>.instance.IsShowNewMark(NM_CATEGORY.EVENT_FIRST_PURCHASE));
        Assert.False(IsNewMark("SpecialBox/Icon_FirstPurchase"));
        Assert.True(IsNewMark("Button_Special"));
        // The shop lists the store items of the Charge category.
        Assert.Equal(TableStoreInfo.GetSheet().Where(row => row.Value.storeType == ShopCategory.Charge).Select(row => "Item_" + row.Key), Find("ShopPopup/List").transform.Cast<Transform>().Select(t => t.name));
        // The sheet is expected to give exactly two Charge items, Item_1 and Item_2, and the
        // second one's name label is pinned to its Korean text.
        Assert.Equal(new[] { "Item_1", "Item_2" }, Find("ShopPopup/List").transform.Cast<Transform>().Select(t => t.name));
        Assert.Equal("보석 550개", Text("ShopPopup/List/Item_2/Label_Name"));
    }

    [Fact]
    public void TheGachaPayBackPopupShowsTheSeasonAndEachEventsRefundCutAtTheMaximum()
    {
        SignIn.EnterContents();
        Click("MainUIView/Button_Special");
        Click("MainUIView/SpecialBox/Icon_GachaPayBack");
        // The popup appears only after the server's reply, so the test steps until it exists.
        Assert.True(SignIn.RunUntil(() => Find("GachaPayBackEventPopup") != null));

        Assert.Equal("GET_GACHA_PAYBACK_EVENT_INFO", SignIn.server.receivedCommands.Last());
        // The season label is built from the event's Unix start and end times, converted to local
        // time and formatted as year.month.day.
        DateTime start = DateTimeOffset.FromUnixTimeSeconds(1765670400).LocalDateTime, end = DateTimeOffset.FromUnixTimeSeconds(1767139200).LocalDateTime;
        Assert.Equal(" : " + start.ToString("yyyy.MM.dd") + " ~ " + end.ToString("yyyy.MM.dd"), Text("GachaPayBackEventPopup/Label_Season"));
        // Creature: 3000 x 4 x 10%; item: the count of 7 is cut to the maximum of 5, 2700 x 5 x 15%.
        Assert.Equal(("크리쳐 11연속 소환 10% 페이백", "4", "5", "1200"), (Text("GachaPayBackEventPopup/CreaturePayBack/Label_EventName"),
            Text("GachaPayBackEventPopup/CreaturePayBack/Label_NowGacha"), Text("GachaPayBackEventPopup/CreaturePayBack/Label_MaxGacha"), Text("GachaPayBackEventPopup/CreaturePayBack/Label_RewardRuby")));
        Assert.Equal(("7", "5", "2025"), (Text("GachaPayBackEventPopup/ItemPayBack/Label_NowGacha"), Text("GachaPayBackEventPopup/ItemPayBack/Label_MaxGacha"), Text("GachaPayBackEventPopup/ItemPayBack/Label_RewardRuby")));
        Assert.Null(Find("GachaPayBackEventPopup/ItemPayBack/Label_NoEvent"));
        // Opening the popup clears the payback mark. With the first purchase mark also cleared,
        // closing by the back key leaves no badge on the icon or on the Special button.
        Assert.False(GSingleton<NewMarkInfo>.instance.IsShowNewMark(NM_CATEGORY.EVENT_PAYBACK_GACHA));

        GSingleton<NewMarkInfo>.instance.SetActiveNewMark(NM_CATEGORY.EVENT_FIRST_PURCHASE, false);
        SignIn.Key(KeyCode.Escape);
        Assert.Null(Find("GachaPayBackEventPopup"));
        Assert.False(IsNewMark("SpecialBox/Icon_GachaPayBack") || IsNewMark("Button_Special"));
    }

    [Fact]
    public void TheWelcomePopupHandsTheBackKeyOnAndItsAchievementsButtonOpensThatView()
    {
        SignIn.NewDataFolder();
        SignIn.SignInAndLoad(SignIn.Replies());
        Assert.True(SignIn.RunUntil(() => Find("NewUserWelcomePopup") != null));
        // Each day has a Received marker; only days 1 and 2 are shown for this new account.
        Assert.Equal(new[] { true, true, false, false, false, false, false }, Enumerable.Range(1, 7).Select(day => Find("NewUserWelcomePopup/Days/Day_" + day + "/Received") != null));
        // While the popup is open, the back controller ignores the key so that the popup handles
        // it; the flag is cleared once the popup closes.
        Assert.True(ContentsViewBase._backController.isNotBackKey);

        SignIn.Key(KeyCode.Escape);
        Engine.Step();
        Assert.Null(Find("NewUserWelcomePopup"));
        Assert.False(ContentsViewBase._backController.isNotBackKey);
        Assert.Equal(ContentsViewBase.GetView(ViewNo.MainUIView), ContentsViewBase.openView);

        // Setting the flag and asking the handler to check again reopens the popup, which appears
        // after one step.
        GSingleton<DirectionFlags>.instance.isNewUserWelcomePopup = true;
        MonoSingleton<UIPopupDirectionHandler>.instance.CheckWithDirection();
        Engine.Step();
        Click("NewUserWelcomePopup/Button_Achievements");
        Assert.Null(Find("NewUserWelcomePopup"));
        Assert.Equal(ContentsViewBase.GetView(ViewNo.AchievementsView), ContentsViewBase.openView);

        // With no back controller to hand the key back to, the back key still closes it.
        ContentsViewBase._backController = null;
        GSingleton<DirectionFlags>.instance.isNewUserWelcomePopup = true;
        MonoSingleton<UIPopupDirectionHandler>.instance.CheckWithDirection();
        Engine.Step();
        SignIn.Key(KeyCode.Escape);
        Engine.Step();
        Assert.Null(Find("NewUserWelcomePopup"));
    }

    [Fact]
    public void TheCreatureViewOpensACreaturesPopupWhoseSkillShowsATooltipUntilPressed()
    {
        SignIn.EnterContents();
        Click("MainUIView/MenuList/Button_Creature");
        // The list shows one entry per owned creature, in order.
        Assert.Equal(new[] { "불도마뱀", "물정령" }, Find("Creature/List").transform.Cast<Transform>().Select(t => t.Find("Label_Name").GetComponent<UILabel>().text));

        Click("Creature/List/Creature_2");
        Assert.Equal(("[ffffff]물정령[-]", "Lv.3"), (Text("CreaturePopup/Label_Name"), Text("CreaturePopup/Label_Level")));
        // Of the star objects, only Star_2 is active for this creature.
        Assert.Equal(new[] { "Star_2" }, Find("CreaturePopup/RarityStarList").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));

        // Pressing the skill opens a shared tooltip under GlobalTooltip, on the Dialog layer,
        // showing the skill's table description; pressing the tooltip closes it.
        Find("CreaturePopup/Skill").SendMessage("OnPress", true);
        Assert.Equal(TableCreatureSkill.GetDescription(1003), Text("GlobalTooltip/Tooltip(Clone)/Label"));
        Assert.Equal(LayerMask.NameToLayer("Dialog"), Find("GlobalTooltip/Tooltip(Clone)").layer);
        Find("GlobalTooltip/Tooltip(Clone)").SendMessage("OnPress", true);
        Assert.Null(Find("GlobalTooltip/Tooltip(Clone)"));

        // The tooltip still opens with the effect camera turned off.
        Find("Effect Camera").SetActive(false);
        Find("CreaturePopup/Skill").SendMessage("OnPress", true);
        Assert.NotNull(Find("GlobalTooltip/Tooltip(Clone)"));
    }

    [Fact]
    public void APartIsTheChildAtItsEnumsIndexAndAMissingViewIsNull()
    {
        // Only a reset engine and an empty UI Root are set up, so the popup comes from GetPopup
        // alone and no view exists.
        Engine.Reset();
        new GameObject("UI Root").AddComponent<UIRoot>();
        FirstPurchaseEventPopup popup = (FirstPurchaseEventPopup)PopupBase.GetPopup(PopupUINo.FirstPurchaseEventPopup);
        Assert.Equal("Background", popup.GetPart<GameObject>(FirstPurchaseEventPopup.Parts.Background).name);
        Assert.Equal("Button_GoShop", popup.GetPart<UIButton>(FirstPurchaseEventPopup.Parts.GetShopButton).name);
        // Asking for a component type that the part does not have throws KeyNotFoundException.
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => popup.GetPart<UIButton>(FirstPurchaseEventPopup.Parts.Background));

        // No Option view was opened on this root, so GetView gives null.
        Assert.Null(ContentsViewBase.GetView(ViewNo.Option));
    }
}
