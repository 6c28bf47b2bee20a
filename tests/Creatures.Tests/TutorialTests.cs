/*
 * Plays the prologue, the tutorial dungeon's big boss entrance and the help screens that follow it
 * frame by frame through Engine and SignIn. The tests check the dialogue popup, the cameras, the
 * tutorial objects and the saved completion flags. StartPrologue starts the in-process server with
 * an empty reply set and runs the tutorial as the title does. StartTutorialDungeon starts dungeon
 * 101 directly with the big boss completion key deleted. Objects are found by hierarchy path, so
 * the tests depend on the names the game gives its UI objects. Other tests run pieces of the
 * entrance on their own: the finger animation, the skinned mesh combiner, dialogue file parsing
 * and the easings.
 */
using System.IO;
using System.Linq;
using Creatures;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// The path prefix of the dialogue popup's clone; the UI paths below are built on it.
    /// </summary>
    const string Box = "DialogPopup/DialogPopup(Clone)/";

    /// <summary>
    /// Finds an object by hierarchy path and returns its component T. When the path is missing,
    /// GameObject.Find returns null and the GetComponent call throws NullReferenceException.
    /// </summary>
    static T Part<T>(string path) where T : Component
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    /// <summary>
    /// Dungeon 101 with its big boss tutorial not yet completed.
    /// </summary>
    static void StartTutorialDungeon()
    {
        Battle.Setup(DungeonProcessorType.TutorialDungeon, 1, 1011, 1012, 1019);
        // With the completion key deleted, the big boss tutorial counts as not done in this
        // dungeon.
        PlayerPrefs.DeleteKey(StorageScenario.TUTORIAL_KEY + TutorialNo.CombatBigboss);
        Battle.Start();
        // The tutorial begins the frame after the dungeon's start.
        Engine.Step();
    }

    /// <summary>
    /// The tutorial run from the title's prompt, up to the prologue's first line.
    /// </summary>
    static void StartPrologue()
    {
        SignIn.NewDataFolder();
        // An empty reply set is enough, since the first test shows the prologue sends no command
        // to the server.
        SignIn.StartServer("{}");
        SignIn.MapScenes();
        GSingleton<StorageDungeon>.instance.dungeonProcessorType = DungeonProcessorType.StoryDungeon;
        LoginManager.RunTutorial();
        // The popup's Contents object appears together with the first dialogue line.
        Assert.True(SignIn.RunUntil(() => GameObject.Find(Box + "Contents") != null));
    }

    [Fact]
    public void ThePrologueTalksThenLoadsTheTutorialDungeon()
    {
        StartPrologue();

        // The first line has an empty speaker name, and no Background object exists.
        Assert.Equal(("", "오래전, 초원에 거대한 그림자가 드리웠다."), (Part<UILabel>(Box + "Contents/Label_TalkerName").text, Part<UILabel>(Box + "Contents/Label_Contents").text));
        Assert.Null(GameObject.Find(Box + "Background"));
        // A click on the contents advances one line, and the Escape key below advances one more.
        SignIn.Click(Box + "Contents");
        Assert.Equal(("불도마뱀", "모험가님, 드디어 오셨군요!\n저 하늘을 보세요."), (Part<UILabel>(Box + "Contents/Label_TalkerName").text, Part<UILabel>(Box + "Contents/Label_Contents").text));
        UISprite dialogIllust = Part<UISprite>(Box + "DialogIllust");
        // A speaker with a creature number shows a dialog illustration and a portrait named after
        // that number, while the Illust sprite stays disabled.
        Assert.Equal(("ui_dialog_110000001", true, false), (dialogIllust.spriteName, dialogIllust.enabled, Part<UISprite>(Box + "Illust").enabled));
        Assert.Equal("ui_portrait_110000001", Part<UISprite>(Box + "Contents/Portrait").spriteName);
        SignIn.Key(KeyCode.Escape);
        Assert.Equal(("불도마뱀", "암흑룡이 깨어나고 있어요."), (Part<UILabel>(Box + "Contents/Label_TalkerName").text, Part<UILabel>(Box + "Contents/Label_Contents").text));

        // Skip ends the prologue. The scenes change until Dungeon is active with the tutorial UI,
        // Prologue is recorded as the previous scene and dungeon 101 is current.
        SignIn.Click(Box + "Contents/Button_Skip");
        Assert.True(SignIn.RunUntil(() => SceneManager.GetActiveScene().name == "Dungeon" && GameObject.Find("UI Root/Tutorial") != null));
        Assert.Equal((SceneList.Prologue, SceneList.Dungeon, 101), (SceneChanger.preScene, SceneChanger.curScene, GameHandler.data._currentDungeonNo));
        Assert.False(DialogPopup._isRunningEvent);
        Assert.Empty(SignIn.server.receivedCommands);
    }

    [Fact]
    public void ADialogueClosedFromOutsideKeepsItsNextLineForTheNextOpen()
    {
        StartPrologue();

        // The box is closed from outside and the test then waits a second past the dialogue pass
        // time. Reopening shows the line after the first one, so that line is neither skipped nor
        // lost.
        MonoSingleton<DialogPopup>.instance.CloseDialogBox();
        Engine.Run(TableInitData.GetDialogPassTimeSec(1) + 1f);
        MonoSingleton<DialogPopup>.instance.OpenDialogBox();
        Assert.Equal("모험가님, 드디어 오셨군요!\n저 하늘을 보세요.", Part<UILabel>(Box + "Contents/Label_Contents").text);
    }

    [Fact]
    public void TheBigBossEntranceEndsTheSameWhetherPlayedOutOrSkipped()
    {
        // The same checks run once with the entrance played out and once with it skipped by a
        // touch, since both paths must leave the same end state.
        foreach (bool isSkip in new[] { false, true })
        {
            StartTutorialDungeon();
            Camera mainCamera = Camera.main;
            CreatureActivatior boss = GameHandler.data.bigBoss;
            // The big boss takes tiles 1, 2, 5 and 6. Each of them is marked BigBoss and linked
            // back to the boss.
            Assert.Equal(new[] { 1, 2, 5, 6 }, boss.GetCreatureGameData().tileIndexArray);
            Assert.All(new[] { 1, 2, 5, 6 }, tile => Assert.Equal((TileAttr.BigBoss, boss), (GameHandler.data.GetTileInfo(tile)._attribute, GameHandler.data.GetTileInfo(tile)._linkedCreature)));
            // The chat button is absent during the entrance and is found again once the entrance
            // is complete.
            Assert.Null(GameObject.Find("UI Root/Button_Chat"));

            Assert.True(SignIn.RunUntil(() => GameObject.Find("eff_boss_dark_01(Clone)") != null));
            // The dungeon's size of 440, fitted to the phone's narrower screen (1920 / 5 against 1080 / 3), zooms to 240 of it.
            float fittedSize = 384f / 360f * 440f;
            Assert.Equal(fittedSize, GameHandler.direction.mainCameraOrthoSize, 3);
            // Zoomed, the main camera's size is 240 scaled by the same fit: 240 × 384 / 360 = 256.
            // The camera root sits at (180, -40) and the fade background is fully opaque.
            Assert.Equal((240f * fittedSize / 440f, new Vector3(180f, -40f, 0f), 1f), (mainCamera.orthographicSize, mainCamera.transform.parent.localPosition, Part<SpriteRenderer>("UI Root/CameraRoot/Main Camera/FadeBackground").color.a));
            if (isSkip)
            {
                // One touch skips the rest of the entrance.
                Engine.Touch();
            }
            else
            {
                // Played out, the entrance shows a boss banner with the name and a single
                // five-star sprite.
                Assert.True(SignIn.RunUntil(() => GameObject.Find("UI Root/ui_boss_action_01(Clone)") != null));
                Assert.Equal("암흑룡", Part<UILabel>("UI Root/ui_boss_action_01(Clone)/txt_boss_name").text);
                Assert.Equal(new[] { "Star_5" }, GameObject.Find("UI Root/ui_boss_action_01(Clone)/RarityStarList").GetComponentsInChildren<UISprite>().Select(star => star.name));
            }
            Assert.True(SignIn.RunUntil(() => MonoSingleton<TutorialHandler>.instance.isBigBossAppearComplete));
            // The end-state checks are made two frames after the completion flag is set.
            Engine.RunFrames(2);

            // Afterward both cameras are back at the fitted size, every camera offset is zero and
            // the fade is clear. The boss stands at (180, -60) at double scale, and the entrance's
            // temporary objects are gone.
            Assert.Equal((fittedSize, fittedSize), (mainCamera.orthographicSize, Part<Camera>("UI Root/UICamera").orthographicSize));
            Assert.Equal((Vector3.zero, Vector3.zero, Vector3.zero), (mainCamera.transform.parent.localPosition, mainCamera.transform.localPosition, GameObject.Find("UI Root/UICamera").transform.localPosition));
            Assert.Equal(0f, Part<SpriteRenderer>("UI Root/CameraRoot/Main Camera/FadeBackground").color.a);
            Assert.Equal((new Vector3(180f, -60f, 0f), new Vector3(2f, 2f, 1f)), (boss.transform.position, boss.transform.localScale));
            Assert.NotNull(GameObject.Find("UI Root/Button_Chat"));
            Assert.Null(GameObject.Find("BossRepresentation(Clone)"));
            Assert.Null(GameObject.Find("appear_120000001(Clone)"));
        }
    }

    [Fact]
    public void ABigBossEntranceStartedOverAnEarlierOneStillEnds()
    {
        StartTutorialDungeon();
        Assert.True(SignIn.RunUntil(() => GameObject.Find("BossRepresentation(Clone)") != null));
        // The entrance is started again while the first one's representation is still up, and then
        // touched. It must still complete, bring the chat button back and remove the
        // representation.
        BossRepresentation.AppearStart(GameHandler.data.bigBoss, 1);
        Engine.Step();
        Engine.Touch();

        Assert.True(SignIn.RunUntil(() => MonoSingleton<TutorialHandler>.instance.isBigBossAppearComplete));
        Engine.RunFrames(2);
        Assert.NotNull(GameObject.Find("UI Root/Button_Chat"));
        Assert.Null(GameObject.Find("BossRepresentation(Clone)"));
    }

    [Fact]
    public void AfterTheEntranceTheHelpImageThenTheArrowAndFingerEndTheTutorialForGood()
    {
        StartTutorialDungeon();
        // The touch skips the entrance, and the help image opens after it.
        Engine.Touch();
        Assert.True(SignIn.RunUntil(() => GameObject.Find("UI Root/HelpImage") != null));
        // Half a second is long enough for the help image's panel to reach full alpha.
        Engine.Run(0.5f);
        Assert.Equal(1f, Part<UIPanel>("UI Root/HelpImage").alpha);
        SignIn.Click("UI Root/HelpImage");
        // Clicking the help image closes it and opens the tutorial overlay with its BG.
        Assert.True(SignIn.RunUntil(() => GameObject.Find("UI Root/HelpImage") == null && GameObject.Find("UI Root/Tutorial/BG") != null));

        Engine.Run(0.5f);
        Assert.Equal(1f, Part<UISprite>("UI Root/Tutorial/Arrow").alpha);
        // The arrow sits at (180, 90), above the boss, and the finger moves to (180, -60), the
        // boss's position in the entrance test.
        Assert.Equal(new Vector3(180f, 90f, 0f), GameObject.Find("UI Root/Tutorial/Arrow").transform.localPosition);
        Assert.True(Part<TutorialFingerAnimation>("UI Root/Tutorial/Finger").isPlaying);
        Assert.True(SignIn.RunUntil(() => GameObject.Find("UI Root/Tutorial/Finger").transform.localPosition == new Vector3(180f, -60f, 0f)));
        // Completion is saved only by the click on BG, not while the pointer is showing.
        Assert.False(GSingleton<StorageScenario>.instance.IsCompletedTutorial(TutorialNo.CombatBigboss));
        SignIn.Click("UI Root/Tutorial/BG");
        Engine.RunFrames(2);

        Assert.True(GSingleton<StorageScenario>.instance.IsCompletedTutorial(TutorialNo.CombatBigboss));
        Assert.False(MonoSingleton<TutorialHandler>.instance.isRunTutorial);
        Assert.Null(GameObject.Find("UI Root/Tutorial"));
        // Asking for the dungeon tutorial again brings no overlay back, because the completion is
        // stored.
        TutorialHandler.RunDungeonTutorial(101);
        Engine.Step();
        Assert.Null(GameObject.Find("UI Root/Tutorial"));
    }

    [Fact]
    public void TheFingerStartedAgainLeavesItsOldLoopForTheNewTarget()
    {
        Engine.Reset();
        GameObject finger = new GameObject("Finger");
        finger.AddComponent<UISprite>();
        TutorialFingerAnimation animation = finger.AddComponent<TutorialFingerAnimation>();
        // A second start, made 0.2 s into the first loop and toward a new target, replaces the
        // first loop.
        animation.StartFingerAnimation(Vector3.zero, Vector3.down, new Vector3(5f, 0f, 0f));
        Engine.Run(0.2f);
        animation.StartFingerAnimation(Vector3.zero, Vector3.down, new Vector3(0f, 5f, 0f));
        Engine.Step();

        Assert.Equal(3, finger.GetComponents<iTween>().Length);
        // After 1.1 s the finger rests on the new target (0, 5, 0), not on the first one.
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(0f, 5f, 0f), finger.transform.localPosition);
    }

    [Fact]
    public void FiveClicksOnThePassObjectPassTheTutorialOnlyOnTheDevelopTarget()
    {
        // The connect target is a shared static, so it is saved here and put back in finally.
        ConnectTarget target = CreaturesConfig._connectTarget;
        try
        {
            foreach (ConnectTarget connectTarget in new[] { ConnectTarget.live, ConnectTarget.develop })
            {
                StartTutorialDungeon();
                // The pass flag is cleared on each run, so the develop run cannot inherit a
                // result.
                GSingleton<StorageUser>.instance.isPassTutorial = false;
                CreaturesConfig._connectTarget = connectTarget;
                for (int i = 0; i < 5; i++)
                    SignIn.Click("UI Root/Tutorial/Pass");

                bool isDevelop = connectTarget == ConnectTarget.develop;
                // On live, five clicks on Pass leave the flag false and open no popup. On develop
                // they set the flag and open the system popup, whose Cheat Warning title is
                // checked after the loop.
                Assert.Equal((isDevelop, isDevelop), (GSingleton<StorageUser>.instance.isPassTutorial, GlobalSystemPopup.isOpen));
            }
            Assert.Equal("Cheat Warning", Part<UILabel>("GlobalSystemPopup/Label_Title").text);
        }
        finally
        {
            CreaturesConfig._connectTarget = target;
        }
    }

    [Fact]
    public void TheBossModelsSkinnedPartsMergeIntoOneMeshWithOneAtlas()
    {
        Engine.Reset();
        GameObject model = new GameObject("Model");
        Transform[] bones = { new GameObject("Bone_0").transform, new GameObject("Bone_1").transform, new GameObject("Bone_2").transform };
        // Body uses bones 0 and 1 with its weights on local index 1. Wing uses bone 2 alone with
        // its weights on local index 0.
        AddPart(model, "Body", new[] { bones[0], bones[1] }, new Vector3(1f, 0f, 0f), 1);
        AddPart(model, "Wing", new[] { bones[2] }, new Vector3(0f, 5f, 0f), 0);
        model.AddComponent<SkinnedMeshCombiner>();
        // Two frames give the combiner time to merge the parts.
        Engine.RunFrames(2);

        SkinnedMeshRenderer merged = model.GetComponent<SkinnedMeshRenderer>();
        // Only one skinned renderer is left, on the model itself.
        Assert.Single(model.GetComponentsInChildren<SkinnedMeshRenderer>());
        Assert.Equal(bones, merged.bones);
        // Wing's local index 0 becomes 2, its bone's place in the merged list of three bones,
        // while Body's index 1 stays 1.
        Assert.Equal(new[] { 1, 1, 2, 2 }, merged.sharedMesh.boneWeights.Select(weight => weight.boneIndex0));
        // Each part's vertices are shifted by its local position. Body's (0,0,0) and (1,1,0)
        // become (1,0,0) and (2,1,0); Wing's become (0,5,0) and (1,6,0).
        Assert.Equal(new[] { new Vector3(1f, 0f, 0f), new Vector3(2f, 1f, 0f), new Vector3(0f, 5f, 0f), new Vector3(1f, 6f, 0f) }, merged.sharedMesh.vertices);
        // The two 64 × 64 textures sit side by side in a 128 × 64 atlas, so each part's u range is
        // halved: Body runs from 0 to 0.5 and Wing from 0.5 to 1.
        Assert.Equal(new[] { new Vector2(0f, 0f), new Vector2(0.5f, 1f), new Vector2(0.5f, 0f), new Vector2(1f, 1f) }, merged.sharedMesh.uv);
        Assert.Equal((128, 64), (merged.sharedMaterial.mainTexture.width, merged.sharedMaterial.mainTexture.height));
        // There is one bind pose for each merged bone.
        Assert.Equal(3, merged.sharedMesh.bindposes.Length);
    }

    [Fact]
    public void AModelAwayFromTheOriginSkinsItsMergedPartsInPlaceAndAPartWithoutATextureKeepsItsOwnRect()
    {
        Engine.Reset();
        GameObject model = new GameObject("Model");
        model.transform.position = new Vector3(10f, 0f, 0f);
        model.transform.localScale = new Vector3(2f, 2f, 2f);
        Transform[] bones = { new GameObject("Bone_0").transform, new GameObject("Bone_1").transform };
        AddPart(model, "Body", new[] { bones[0] }, new Vector3(1f, 0f, 0f), 0);
        AddPart(model, "Wing", new[] { bones[1] }, new Vector3(0f, 5f, 0f), 0);
        model.transform.Find("Body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = null;
        model.AddComponent<SkinnedMeshCombiner>();
        Engine.RunFrames(2);

        Mesh merged = model.GetComponent<SkinnedMeshRenderer>().sharedMesh;
        // Each merged vertex is skinned by its bone's world matrix times its bind pose. The bones
        // sit at the origin, so the result is the vertex's place in the moved and scaled model:
        // Body's (1,0,0) gives 10 + 2 × 1 = 12.
        Vector3[] skinned = merged.vertices.Select((vertex, i) => bones[merged.boneWeights[i].boneIndex0].localToWorldMatrix
            .MultiplyPoint3x4(merged.bindposes[merged.boneWeights[i].boneIndex0].MultiplyPoint3x4(vertex))).ToArray();
        Assert.Equal(new[] { new Vector3(12f, 0f, 0f), new Vector3(14f, 2f, 0f), new Vector3(10f, 10f, 0f), new Vector3(12f, 12f, 0f) }, skinned);
        // The body takes a white 4 x 4 texture's rect, the wing its own 64 x 64 beside it.
        Assert.Equal(new[] { new Vector2(0f, 0f), new Vector2(0.03125f, 0.0625f), new Vector2(0.03125f, 0f), new Vector2(0.53125f, 1f) }, merged.uv);
    }

    /// <summary>
    /// Adds a child part with a two-vertex mesh at (0,0,0) and (1,1,0), UVs from 0 to 1 and a 64 ×
    /// 64 texture. Both vertices are weighted to the given local bone index.
    /// </summary>
    static void AddPart(GameObject model, string name, Transform[] bones, Vector3 position, int boneIndex)
    {
        GameObject part = new GameObject(name);
        part.transform.parent = model.transform;
        part.transform.localPosition = position;
        SkinnedMeshRenderer renderer = part.AddComponent<SkinnedMeshRenderer>();
        renderer.bones = bones;
        renderer.material = new Material(Shader.Find("Diffuse")) { mainTexture = new Texture2D(64, 64) };
        renderer.sharedMesh = new Mesh
        {
            vertices = new[] { Vector3.zero, new Vector3(1f, 1f, 0f) },
            uv = new[] { Vector2.zero, Vector2.one },
            boneWeights = new[] { new BoneWeight { boneIndex0 = boneIndex }, new BoneWeight { boneIndex0 = boneIndex } },
        };
    }

    [Fact]
    public void ADialogueFileGivesSpeakersLinesMarkersThenTheEndOnce()
    {
        string file = Path.Combine(Resources.root, "TextData", "TestDialogue.txt");
        // Rows with an empty speaker keep the previous speaker, creature number, align and flip,
        // but isHideBackground is read on every row. The texts HideDialog and EndOfTalk come back
        // as DialogData's markers.
        File.WriteAllText(file, "talkerName\tcreatureNo\talign\tisFlip\tisHideBackground\ttext\n"
            + "A\t110000001\tleft\t1\t1\tone\n\t\t\t\t0\ttwo\nB\t0\tright\t0\t0\tthree\n\t\t\t\t0\tHideDialog\n\t\t\t\t0\tEndOfTalk\n");
        try
        {
            DialogData dialog = new DialogData();
            int ended = 0;
            // The callback set before loading is replaced right after it. The expected 1 shows
            // that only the later callback runs; 100 would mean the first one had run.
            dialog.completeCallFunc = new EventDelegate.Callback[] { () => ended += 100 };
            dialog.LoadDialogData("TextData/", "TestDialogue");
            dialog.completeCallFunc = new EventDelegate.Callback[] { () => ended++ };
            Assert.Equal("left", dialog.align);

            // isChangedInfo turns true on a line that names a new speaker and is cleared here by
            // hand, so the next line shows false.
            Assert.Equal(("one", true, "A", 110000001, true, true), (dialog.PopDialogLine(), dialog.isChangedInfo, dialog.talkerName, dialog.creatureNo, dialog.isFlip, dialog.isHideBackground));
            dialog.isChangedInfo = false;
            Assert.Equal(("two", false, "A", false), (dialog.PopDialogLine(), dialog.isChangedInfo, dialog.talkerName, dialog.isHideBackground));
            Assert.Equal(("three", true, "B", "right"), (dialog.PopDialogLine(), dialog.isChangedInfo, dialog.talkerName, dialog.align));
            // Popping past the end gives EndOfFile again instead of throwing.
            Assert.Equal(new[] { DialogData.HideDialog, DialogData.EndOfTalk, DialogData.EndOfFile, DialogData.EndOfFile },
                new[] { dialog.PopDialogLine(), dialog.PopDialogLine(), dialog.PopDialogLine(), dialog.PopDialogLine() });

            // Two resets together run the complete callback once, and the dialogue then stays at
            // its end.
            dialog.ResetDialogData();
            dialog.ResetDialogData();
            Assert.Equal(1, ended);
            Assert.Equal(DialogData.EndOfFile, dialog.PopDialogLine());
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void TheEntranceEasingsRunFromTheirStartToTheirEnd()
    {
        // Each easing, called with 120, 20 and a fraction, gives 120 at fraction 0 and 20 at
        // fraction 1.
        foreach (NgMath.EaseType easeType in new[] { NgMath.EaseType.easeInQuart, NgMath.EaseType.easeOutQuart, NgMath.EaseType.easeOutBack })
        {
            NgMath.EasingFunction ease = NgMath.GetEasingFunction(easeType);
            Assert.Equal((120f, 20f), (ease(120f, 20f, 0f), ease(120f, 20f, 1f)));
        }
    }
}
