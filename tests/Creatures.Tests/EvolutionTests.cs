/*
 * Drives creature evolution through the signed-in UI with a stubbed server. Evolve clicks from the
 * main menu to the creature popup's evolve button. It then waits until either the cut-scene popup
 * or the global system popup opens. After that the tests step the engine and check the popup
 * hierarchy, labels, BGM volume, screen colour, back-key state and stored creatures.
 * AssertClosedOnTheCreatureView holds the end state shared by the tests that finish the cut-scene.
 */
using System.Linq;
using Creatures;
using UnityEngine;
using Xunit;

public class EvolutionTests
{
    const string Popup = "EvolutionDirectionPopup";
    /// <summary>
    /// This is the path prefix for the current and next illustrations inside the cut-scene.
    /// </summary>
    const string Illusts = Popup + "/Direction/evolutionbg_001/Evolution_Ani/Creature_Obj/";

    static GameObject Find(string path)
    {
        return GameObject.Find("UI Root/" + path);
    }

    static string Text(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    static float Volume()
    {
        return GameObject.Find("BGM").GetComponent<AudioSource>().volume;
    }

    static Color ScreenColor()
    {
        // The fades at the start and end of the cut-scene are read from this material.
        return GameObject.Find("Directors/Directors(Clone)/ScreenColor/Sprite_ScreenColor").GetComponent<SpriteRenderer>().material.color;
    }

    /// <summary>
    /// Creature 1's evolve button, until the cut-scene or the system popup opens.
    /// </summary>
    static void Evolve()
    {
        SignIn.Click("UI Root/MainUIView/MenuList/Button_Creature");
        Engine.Step();
        SignIn.Click("UI Root/Creature/List/Creature_1");
        Engine.Step();
        SignIn.Click("UI Root/CreaturePopup/Button_Evolution");
        // The wait stops on either popup, so the error-reply test can use the same helper.
        Assert.True(SignIn.RunUntil(() => Find(Popup) != null || GlobalSystemPopup.isOpen));
    }

    static void AssertClosedOnTheCreatureView()
    {
        Assert.Null(Find(Popup));
        // The music's volume from before the cut-scene.
        Assert.Equal(1f, Volume());
        // The back key is blocked during the cut-scene and has to be unblocked again once it
        // closes.
        Assert.False(ContentsViewBase._backController.isNotBackKey);
        Assert.Equal(ContentsViewBase.GetView(ViewNo.Creature), ContentsViewBase.openView);
    }

    [Fact]
    public void EvolvingACreaturePlaysTheCutSceneThenOpensTheEvolvedCreaturesPopup()
    {
        SignIn.EnterContents();
        Evolve();
        // The last request must name creature 1, and the default reply changes that creature's
        // table index to 110000005 right away.
        Assert.Contains("\"creature_id\":1", SignIn.server.receivedRequests.Last());
        Assert.Equal(110000005, GSingleton<StorageUser>.instance.invenCreatures[1].tableIndex);
        // While the cut-scene plays, the back key is blocked and the music is muted.
        Assert.True(ContentsViewBase._backController.isNotBackKey);
        Assert.Equal(0f, Volume());
        Assert.Equal("ui_illust_110000001", Find(Illusts + "Illust_Current").GetComponent<UISprite>().spriteName);
        Assert.Null(Find(Popup + "/Button_Done"));

        // After 1.1 s the opening fade has cleared and Done is shown.
        Engine.Run(1.1f);
        Assert.Equal(0f, ScreenColor().a, 2);
        Assert.NotNull(Find(Popup + "/Button_Done"));
        Engine.Run(3.4f);
        // About 4.5 s in, the current illustration is gone. The next one shows only the star, name
        // and race children.
        Assert.Null(Find(Illusts + "Illust_Current"));
        Assert.Equal(new[] { "Star_4", "Label_Name", "Label_Race" }, Find(Illusts + "Illust_Next").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
        Assert.Equal(("[b05cff]화염도마뱀[-]", "Beast"), (Text(Illusts + "Illust_Next/Label_Name"), Text(Illusts + "Illust_Next/Label_Race")));
        Assert.NotNull(Find(Popup + "/Direction/evolutionbg_001/Effect_Lower/_gacha_eff_02"));

        SignIn.Click("UI Root/" + Popup + "/Button_Done");
        // Done fades to black within 0.5 s and back to clear within another 0.6 s.
        Engine.Run(0.5f);
        Assert.Equal(1f, ScreenColor().a, 1);
        Engine.Run(0.6f);
        Assert.Equal(new Color(0f, 0f, 0f, 0f), ScreenColor());
        AssertClosedOnTheCreatureView();
        Assert.Equal(("[b05cff]화염도마뱀[-]", "Lv.1"), (Text("CreaturePopup/Label_Name"), Text("CreaturePopup/Label_Level")));
    }

    [Fact]
    public void TheBackKeyClosesTheCutSceneOnlyOnceDoneShowsAndANewIdReplacesTheOldOne()
    {
        SignIn.EnterContents();
        // The reply gives the evolved creature id 7, so id 1 leaves the inventory and 7 takes its
        // place next to 2.
        SignIn.server.SetReply("CREATURE_EVOLUTION", "{\"error_code\":0,\"creature\":{\"creature_id\":7,\"creature_data_id\":110000005,\"level\":1}}");
        Evolve();
        Assert.Equal(new[] { 2, 7 }, GSingleton<StorageUser>.instance.invenCreatures.Keys.OrderBy(id => id));

        // The first Escape, pressed before Done shows, leaves the popup open. The second one,
        // pressed a second in, closes it.
        SignIn.Key(KeyCode.Escape);
        Engine.Run(0.5f);
        Assert.NotNull(Find(Popup));
        Engine.Run(0.5f);
        SignIn.Key(KeyCode.Escape);
        Engine.Run(1.1f);
        AssertClosedOnTheCreatureView();
        Assert.NotNull(Find("Creature/List/Creature_7"));
        Assert.NotNull(Find("CreaturePopup"));
    }

    [Fact]
    public void InTheTutorialTheCutSceneRunsToItsEndWithoutDoneOrPopupAndClearsTheFlag()
    {
        SignIn.EnterContents();
        MonoSingleton<TutorialHandler>.instance.isOpenDirection = true;
        Evolve();
        bool isDoneShown = false;
        // The test steps 270 frames and records whether Done ever appears; it must not, and no
        // creature popup opens afterwards.
        for (int frame = 0; frame < 9 * 30; frame++)
        {
            Engine.Step();
            isDoneShown |= Find(Popup + "/Button_Done") != null;
        }
        Assert.False(isDoneShown);
        AssertClosedOnTheCreatureView();
        Assert.Null(Find("CreaturePopup"));
        Assert.False(MonoSingleton<TutorialHandler>.instance.isOpenDirection);
    }

    [Fact]
    public void AnErrorReplyShowsItsCodeAndPlaysNothing()
    {
        SignIn.EnterContents();
        // An error code of 3 shows up as the text "Error : 3". No cut-scene opens, and creature 1
        // keeps its table index.
        SignIn.server.SetReply("CREATURE_EVOLUTION", "{\"error_code\":3}");
        Evolve();
        Assert.Equal("Error : 3", GameObject.Find("GlobalSystemPopup/Label_Content").GetComponent<UILabel>().text);
        Assert.Null(Find(Popup));
        Assert.Equal(110000001, GSingleton<StorageUser>.instance.invenCreatures[1].tableIndex);
    }
}
