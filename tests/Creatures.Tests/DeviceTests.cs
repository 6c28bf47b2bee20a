/*
 * Covers device-level behaviour: coupon links read from PlayerPrefs by SchemeController, the daily
 * play-time cap, camera sizing for the screen, the frame rate and language options, and friend
 * pictures cached by UrlDownloader. The cap is kept in PlayerPrefs as a day of the month and a
 * seconds total. Most tests start from SignIn.NewDataFolder or EnterContents, drive the engine
 * with SignIn.RunUntil or Engine.Step, and check the commands the test server recorded.
 */
using System;
using System.Linq;
using System.Threading;
using Creatures;
using creatures;
using UnityEngine;
using Xunit;

public class DeviceTests
{
    const string LinkKey = "scheme_creatures_link";
    const string CapDayKey = "PlayLimitedTimer_Day";
    const string CapTimeKey = "PlayLimitedTimer_Time";
    /// <summary>
    /// Three hours in seconds, 10800: the daily total at which play stops.
    /// </summary>
    const float Cap = 60f * 60f * 3f;

    static void OpenLink(string url)
    {
        // The link is handed over through the PlayerPrefs key the controller reads, and then the
        // controller is told that a link arrived.
        PlayerPrefs.SetString(LinkKey, url);
        GameObject.Find("SchemeController").SendMessage("OnOpenWithUrl");
    }

    static bool IsCapPopupOpen()
    {
        return GlobalSystemPopup.isOpen && GameObject.Find("GlobalSystemPopup/Label_Title").GetComponent<UILabel>().text == Localization.Get("Title_CanNotPlay");
    }

    /// <summary>
    /// A saved guest account on a fresh data folder whose day's play total is already there.
    /// </summary>
    static void SaveDayTotal(float day, float total)
    {
        SignIn.NewDataFolder();
        // The day is stored as a float, and the tests read it back the same way.
        PlayerPrefs.SetFloat(CapDayKey, day);
        PlayerPrefs.SetFloat(CapTimeKey, total);
    }

    [Fact]
    public void ALinkFromBeforeSignInIsRedeemedOnEnteringContentsAndALaterOneAtOnce()
    {
        SignIn.NewDataFolder();
        PlayerPrefs.SetString(LinkKey, "creatureslink://ABC123");
        SignIn.SignInAndLoad(SignIn.Replies(), false);
        // GET_NEW_MARK_LIST is sent once during entry and once more after the coupon, so a count
        // of two marks the end of the coupon exchange.
        Assert.True(SignIn.RunUntil(() => SignIn.server.receivedCommands.Count(c => c == "GET_NEW_MARK_LIST") == 2));

        // Sign-in and loading take the first 17 commands. The coupon check comes after them,
        // carrying the code from the link, and the stored link is then cleared.
        Assert.Equal(new[] { "COUPON_CHECK", "GET_NEW_MARK_LIST" }, SignIn.server.receivedCommands.Skip(17));
        Assert.Contains("\"coupon_code\":\"ABC123\"", SignIn.server.receivedRequests[17]);
        Assert.Equal("", PlayerPrefs.GetString(LinkKey));

        // The menu badge is cleared first so that its reappearance shows the later redemption
        // refreshed it.
        GSingleton<NewMarkInfo>.instance.SetActiveNewMark(NM_CATEGORY.MAIL, false);
        ((MainUIView)ContentsViewBase.GetView(ViewNo.MainUIView)).RefreshMenuBox();
        Assert.Null(GameObject.Find("UI Root/MainUIView/Button_Menu/NewMark"));
        OpenLink("creatureslink://XYZ");
        // The later link is redeemed at once: its two commands bring the count from 19 to 21.
        Assert.True(SignIn.RunUntil(() => SignIn.server.receivedCommands.Count == 21));
        Assert.True(SignIn.RunUntil(() => GameObject.Find("UI Root/MainUIView/Button_Menu/NewMark") != null));

        // A link of another scheme and an empty link send nothing, which is checked after 0.3
        // seconds of running.
        OpenLink("otherlink://XYZ");
        OpenLink("");
        SignIn.RunUntil(() => false, 0.3f);
        Assert.Equal(21, SignIn.server.receivedCommands.Count);
    }

    [Fact]
    public void OnlyALinkOfTheGamesSchemeGivesACouponCode()
    {
        SignIn.NewDataFolder();
        PlayerPrefs.SetString(LinkKey, "creatureslink://ABC123");
        Assert.Equal("ABC123", SchemeController.CouponNumber);
        PlayerPrefs.SetString(LinkKey, "otherlink://ABC123");
        Assert.Null(SchemeController.CouponNumber);
        SchemeController.CleanUrl();
        Assert.Null(SchemeController.CouponNumber);
    }

    [Fact]
    public void ReachingTheCapShowsThePopupAndClosingItQuits()
    {
        // Starting two seconds short of the cap, the popup appears during the run. Confirming
        // stops the engine and saves the total as exactly the cap.
        SaveDayTotal(DateTime.Now.Day, Cap - 2f);
        SignIn.SignInAndLoad(SignIn.Replies(), false);
        Assert.True(SignIn.RunUntil(IsCapPopupOpen));
        SignIn.Click("GlobalSystemPopup/Button_Confirm");
        Assert.False(Engine.isRunning);
        Assert.Equal(Cap, PlayerPrefs.GetFloat(CapTimeKey, -1f));
    }

    [Fact]
    public void TimeAwayCountsTowardTheCap()
    {
        SaveDayTotal(DateTime.Now.Day, Cap - 3f);
        SignIn.SignInAndLoad(SignIn.Replies(), false);
        // The 2.1 seconds away are counted when focus returns, and the popup is already open on
        // return, with no step in between.
        Engine.SendApplicationFocus(false);
        Thread.Sleep(2100);
        Engine.SendApplicationFocus(true);
        Assert.True(IsCapPopupOpen());
    }

    [Fact]
    public void AStartOverTheCapTheSameDayOfTheMonthShowsThePopupBeforeSigningIn()
    {
        SaveDayTotal(DateTime.Now.Day, Cap);
        SignIn.SignInAndLoad(SignIn.Replies(), false);
        // Already at the cap on today's day of the month, the popup shows as soon as the start
        // call returns, and no command reaches the server.
        Assert.True(IsCapPopupOpen());
        SignIn.RunUntil(() => false, 0.3f);
        Assert.Empty(SignIn.server.receivedCommands);

        // Only the day of the month is kept: another day starts from zero.
        SaveDayTotal(DateTime.Now.AddDays(1).Day, Cap);
        SignIn.SignInAndLoad(SignIn.Replies(), false);
        Assert.False(GlobalSystemPopup.isOpen);
        // The stored day becomes today's, the total restarts at zero, and sign-in goes on.
        Assert.Equal((DateTime.Now.Day, 0f), ((int)PlayerPrefs.GetFloat(CapDayKey, -1f), PlayerPrefs.GetFloat(CapTimeKey, -1f)));
        Assert.True(SignIn.RunUntil(() => SignIn.server.receivedCommands.Count > 0));
    }

    [Fact]
    public void TheUICameraTakesHalfTheScreensHeightAndTheMainCameraFitsANarrowScreen()
    {
        SignIn.EnterContents();
        // On the 1080x1920 screen, 960 is half the height. The main camera fits the width: 1080 /
        // 3 = 360 against 1920 / 5 = 384, so its size of 5 and field of view of 60 are scaled by
        // 384 / 360.
        Assert.Equal(960f, GameObject.Find("UI Root/UICamera").GetComponent<Camera>().orthographicSize);
        Camera main = Camera.main;
        Assert.Equal((384f / 360f * 5f, 384f / 360f * 60f), (main.orthographicSize, main.fieldOfView));
    }

    [Fact]
    public void TheScreenFitComparesTheWholeWidthAndHeightUnits()
    {
        // 1081 / 3 and 1804 / 5 are both 360 in whole units: as wide as 3:5, so nothing is scaled
        // (in fractions it would be narrower); 1081x1810 gives 360 against 362, narrower, where a
        // camera that draws to a texture keeps its size.
        try
        {
            foreach ((int height, float scale) in new[] { (1804, 1f), (1810, 362f / 360f) })
            {
                Engine.Reset();
                // Each pass starts on a reset engine with a fresh size-440 main camera and a
                // texture camera, and one step lets FullScreen size them.
                Screen.SetResolution(1081, height, true, 0);
                Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
                camera.orthographicSize = 440f;
                camera.gameObject.AddComponent<FullScreen>();
                Camera textureCamera = new GameObject("Texture Camera").AddComponent<Camera>();
                textureCamera.targetTexture = new RenderTexture(256, 256, 0);
                textureCamera.gameObject.AddComponent<FullScreen>();
                Engine.Step();
                Assert.Equal(scale * 440f, camera.orthographicSize, 3);
                // The texture camera stays at Unity's default orthographic size of 5.
                Assert.Equal(5f, textureCamera.orthographicSize);
                Assert.Equal((1081, height), (Screen.width, Screen.height));
            }
        }
        finally
        {
            // The 1080x1920 screen is put back so that later tests see the usual size.
            Screen.SetResolution(1080, 1920, true, 0);
        }
    }

    static void Click(string path)
    {
        // Unlike Text, this helper adds the UI Root prefix itself.
        SignIn.Click("UI Root/" + path);
        Engine.Step();
    }

    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    static bool IsMainViewOpen()
    {
        // The main view counts as open when the contents scene is current, its main view exists
        // and that view is the open one.
        return SceneChanger.curScene == SceneList.Contents && ContentsViewBase.GetView(ViewNo.MainUIView) != null && ContentsViewBase.openView == ContentsViewBase.GetView(ViewNo.MainUIView);
    }

    [Fact]
    public void TheQualitySwitchAsksThenTogglesThirtyAndSixtyFramesAndReloadsContents()
    {
        FpsManager fps = GSingleton<FpsManager>.instance;
        try
        {
            // Starting from 0 gives a 1/30 frame time. The first confirmed switch sets 30 and the
            // second sets 60, and each one reloads contents.
            fps.gameFPS = 0;
            SignIn.EnterContents();
            Assert.Equal(1f / 30f, Engine.frameTime);
            foreach (int frameRate in new[] { 30, 60 })
            {
                Click("MainUIView/MenuList/Button_Option");
                Click("Option/Display/Button_Quality");
                Assert.Equal(Localization.Get("Cont_QualitySwitch"), Text("GlobalSystemPopup/Label_Content"));
                SignIn.Click("GlobalSystemPopup/Button_Confirm");
                // The switch reloads the scene, so the test waits until contents comes back from
                // contents with the main view open, then steps once more so that the rate applies.
                Assert.True(SignIn.RunUntil(() => SceneChanger.preScene == SceneList.Contents && IsMainViewOpen()));
                Engine.Step();
                Assert.Equal((frameRate, frameRate, 1f / frameRate), (fps.gameFPS, Application.targetFrameRate, Engine.frameTime));
            }
        }
        finally
        {
            fps.gameFPS = 0;
        }
    }

    [Fact]
    public void TheLanguageChosenInTheOptionViewChangesTablesLabelsAndFontAndIsKeptForTheNextStart()
    {
        try
        {
            SignIn.EnterContents();
            Click("MainUIView/MenuList/Button_Option");
            Assert.Equal("옵션", Text("UI Root/Option/Label_Title"));
            Click("Option/Display/Button_English");
            Assert.Equal(("Options", "Quality"), (Text("UI Root/Option/Label_Title"), Text("UI Root/Option/Display/Button_Quality/Label")));
            Assert.Equal("Deals fire damage to one enemy", TableCreatureSkill.GetDescription(1001));
            Assert.True(FontManager.IsNoChangeUIFont(Language.English));

            // Signing in again on the same data folder shows that the chosen language is stored
            // and loaded back.
            SignIn.SignInAndLoad(SignIn.Replies(), false);
            Assert.True(SignIn.RunUntil(IsMainViewOpen));
            Engine.Step();
            Assert.Equal(("English", "Creatures"), (Localization.language, Text("UI Root/MainUIView/MenuList/Button_Creature/Label")));
            Assert.True(FontManager.IsNoChangeUIFont(Language.English));
        }
        finally
        {
            // Korean is restored so that later tests read the Korean labels.
            FontManager.ChangeLanguage(Language.Korean);
        }
    }

    [Fact]
    public void AFriendsPictureDownloadsOnceAndComesFromTheCacheTheNextTime()
    {
        SignIn.NewDataFolder();
        SignIn.StartServer(SignIn.Replies());
        // A saved account of this SNS type is written before the title starts, so sign-in uses it.
        GSingleton<AccountInfo>.instance.WriteUserAccount("null", "saved-1", Request.SnsType.FACEBOOK);
        try
        {
            SignIn.StartTitle();
            Assert.True(SignIn.RunUntil(IsMainViewOpen));
            Engine.Step();
            string[] pictures = Enumerable.Range(0, 3).Select(i => "UI Root/FacebookFriendListPopup/ScrollView/Grid/Item_" + i + "/Picture").ToArray();
            // The first opening loads the three pictures from their web addresses and the second
            // from cached files. As a result, only three picture requests reach the server over
            // both passes.
            foreach (string scheme in new[] { "http://picture.example/", "file:///" })
            {
                Click("MainUIView/Icon_Invite");
                Assert.True(SignIn.RunUntil(() => pictures.All(p => GameObject.Find(p) != null && GameObject.Find(p).GetComponent<UITexture>().mainTexture != null
                    && GameObject.Find(p).GetComponent<UITexture>().mainTexture.name.StartsWith(scheme))));
                Assert.Equal(3, SignIn.server.receivedCommands.Count(c => c.StartsWith("GET http://picture.example/")));
                SignIn.Key(KeyCode.Escape);
            }
        }
        finally
        {
            // Logging out keeps this SNS sign-in from carrying into later tests.
            FB.Logout();
        }
    }

    [Fact]
    public void APictureThatFailedToDownloadIsNotKeptAndDownloadsTheNextTime()
    {
        SignIn.NewDataFolder();
        SignIn.StartServer(SignIn.Replies());
        // With the server stopped the download fails, yet the picture still gets a texture.
        SignIn.server.Stop();
        UITexture picture = new GameObject("Picture").AddComponent<UITexture>();
        MonoSingleton<UrlDownloader>.instance.LoadTextureByUrl("1", "http://picture.example/1.jpg", picture);
        Assert.True(SignIn.RunUntil(() => picture.mainTexture != null));

        SignIn.StartServer(SignIn.Replies());
        picture.mainTexture = null;
        // The failed picture was not cached, so this load requests it again from the restarted
        // server.
        MonoSingleton<UrlDownloader>.instance.LoadTextureByUrl("1", "http://picture.example/1.jpg", picture);
        Assert.True(SignIn.RunUntil(() => picture.mainTexture != null));
        Assert.Equal(new[] { "GET http://picture.example/1.jpg" }, SignIn.server.receivedCommands);
    }

    [Fact]
    public void ThePicturesCacheKeyReadsBackToTheAddress()
    {
        string url = "http://picture.example/1.jpg?size=large";
        // The cache key is the address in Base64 and decodes back to it; an empty address gives no
        // key.
        Assert.Equal(url, UrlDownloader.GetStringFromBase64(UrlDownloader.GetBase64String(url)));
        Assert.Null(UrlDownloader.GetBase64String(""));
    }
}
