using System;
using System.IO;
using System.Linq;
using System.Threading;
using Creatures;
using creatures;
using SA.Common.Pattern;
using UnityEngine;
using Xunit;

public class AccountTests : IDisposable
{
    /// <summary>
    /// The one shared account: tests read it after a sign-in and also write and load the saved
    /// account file through it, so its state carries from step to step within a test.
    /// </summary>
    static AccountInfo Account { get { return GSingleton<AccountInfo>.instance; } }

    /// <summary>
    /// The text of the UILabel at a scene path; a path with no object makes the call on null throw,
    /// so the test fails there rather than comparing null text.
    /// </summary>
    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// The title of the build, with the sample replies and no saved account unless one is given.
    /// </summary>
    static void StartTitle(string market, string nation, Request.SnsType? saved = null, string replies = null)
    {
        // A fresh data folder comes first, so no account saved by an earlier test is found, and
        // the server is up before the title starts.
        SignIn.NewDataFolder();
        SignIn.StartServer(replies ?? SignIn.Replies());
        // Set before the title starts; Dispose clears it after each test. A null market and nation
        // give the build's defaults.
        Environment.SetEnvironmentVariable(TitleManager.SERVICE_NATION_SETTING, nation);
        // With a saved type, the account is written before the title so it signs in with it
        // instead of asking; later tests expect "saved-1" back when a link fails.
        if (saved.HasValue)
            Account.WriteUserAccount("null", "saved-1", saved.Value);
        SignIn.StartTitle(market);
    }

    /// <summary>
    /// The guest's question at the first start, turned down for the login box's button.
    /// </summary>
    static void ClickLoginBox(string button)
    {
        SignIn.Click("GlobalSystemPopup/Button_Cancel");
        SignIn.Click("UI Root/Popup_LoginBox/" + button);
    }

    static void WaitForMainView()
    {
        // Waits until Contents is the scene and its main view is the open one, steps once more,
        // then closes the new-user welcome popup when it is up so later clicks reach the main
        // view.
        Assert.True(SignIn.RunUntil(() => SceneChanger.curScene == SceneList.Contents && ContentsViewBase.GetView(ViewNo.MainUIView) != null && ContentsViewBase.openView == ContentsViewBase.GetView(ViewNo.MainUIView)));
        Engine.Step();
        if (GameObject.Find("UI Root/NewUserWelcomePopup") != null)
            SignIn.Click("UI Root/NewUserWelcomePopup/Button_Close");
    }

    static void OpenOption()
    {
        SignIn.Click("UI Root/MainUIView/MenuList/Button_Option");
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(TitleManager.SERVICE_NATION_SETTING, null);
        FB.willFail = FB.willCancel = false;
        FB.Logout();
        UM_GameServiceManager.willFail = false;
        GLinkNaverId.willFail = GLinkNaverId.willCancel = false;
        YcActivity.willFail = YcActivity.willCancel = false;
        MJNativeSDK.willFail = false;
        OblerexNativeProxy.willFail = false;
        GodlikeLoginUI.willFail = GodlikeLoginUI.isSuspended = false;
        AccountManager.ClearLoginCallbacks();
        WaitCollider.Close(AccountManager.ACCOUNT_PROC_COLLIDER_KEY);
    }

    /// <summary>
    /// Each row is market, nation, saved type and login box button, then the expected type, id and
    /// email. A row with a button starts as a new guest and picks from the login box; a row with a
    /// saved type signs in with it; the MJ and VNM rows have neither and still sign in. On GODLIKE
    /// the Facebook email becomes "FB_" and the id, and on PG a saved GOOGLE type comes back as PG.
    /// </summary>
    [Theory]
    [InlineData(null, null, null, "Button_Facebook", Request.SnsType.FACEBOOK, "100001", "standin@facebook.example")]
    [InlineData(null, "GODLIKE", null, "Button_Facebook", Request.SnsType.FACEBOOK, "100001", "FB_100001")]
    [InlineData(null, null, null, "Button_Google", Request.SnsType.GOOGLE, "g07261534121508291743", "")]
    [InlineData(null, null, null, "Button_Naver", Request.SnsType.NAVER, "N30001", "standin@naver.example")]
    [InlineData(null, "GODLIKE", null, "Button_Godlike", Request.SnsType.GOD, "7700123", "standin_godlike")]
    [InlineData("IOS", null, Request.SnsType.IOS, null, Request.SnsType.IOS, "G:1000001", "StandInAlias")]
    [InlineData("PG", "PG", Request.SnsType.GOOGLE, null, Request.SnsType.PG, "pg20001", "")]
    [InlineData("MJ", "MJ", null, null, Request.SnsType.MJ, "mj40001", "")]
    [InlineData(null, "VNM", null, null, Request.SnsType.ZING, "50001", "")]
    public void EachPlatformSignsInItsUserFromTheTitleAndGoesOnToTheServers(string market, string nation, Request.SnsType? saved, string button, Request.SnsType snsType, string snsId, string email)
    {
        StartTitle(market, nation, saved);
        if (button != null)
            ClickLoginBox(button);

        // The first command the server got must be LOGIN carrying the platform's id, and that id
        // must be the one saved in the account file.
        Assert.True(SignIn.RunUntil(() => SceneChanger.nextScene == SceneList.Contents));
        Assert.Equal((snsType, snsId, email), (Account.snsType, Account.mySnsID, Account.email));
        Assert.Equal("LOGIN", SignIn.server.receivedCommands[0]);
        Assert.Contains("\"sns_id\":\"" + snsId + "\"", SignIn.server.receivedRequests[0]);
        Assert.True(Account.LoadUserAccount());
        Assert.Equal(snsId, Account.mySnsID);
        if (market == "MJ")
            Assert.Equal("mjtoken-40001", Account.userToken);
    }

    [Fact]
    public void EachBuildOffersItsSignInsAndSignsEveryTypeInThroughItsPublisher()
    {
        // The login box is shown by hand on each title so its buttons can be listed. The expected
        // text is the buttons present, in this array's order, joined by spaces.
        string[] buttons = { "Button_Guest", "Button_Facebook", "Button_Google", "Button_GameCenter", "Button_Naver", "Button_Godlike" };
        foreach (var build in new[] { ((string)null, (string)null, "Button_Guest Button_Facebook Button_Google Button_Naver"), ("IOS", "GODLIKE", "Button_Guest Button_Facebook Button_GameCenter Button_Godlike"), ("PG", "PG", "Button_Guest") })
        {
            StartTitle(build.Item1, build.Item2);
            GameObject.Find("UI Root").transform.Find("Popup_LoginBox").gameObject.SetActive(true);
            Assert.Equal(build.Item3, string.Join(" ", buttons.Where(b => GameObject.Find("UI Root/Popup_LoginBox/" + b) != null)));
        }

        // Then the platform picked for each sign-in type. On the default market Facebook goes
        // through YcAccount; the MJ market gives MJAccount even for a guest; Google gives
        // OblerexAccount for VNM and GooglePlayStoreAccount for KOR; QQ gives null. These settings
        // are left as set here.
        Assert.IsType<YcAccount>(AccountManager.GetAccountPlatform(Request.SnsType.FACEBOOK));
        CreaturesConfig.MarketPlatform = MarketPlatform.MJ;
        Assert.IsType<MJAccount>(AccountManager.GetAccountPlatform(Request.SnsType.GUEST));
        CreaturesConfig.MarketPlatform = MarketPlatform.GOOGLE;
        CreaturesConfig.serviceNation = ServiceNations.VNM;
        Assert.IsType<OblerexAccount>(AccountManager.GetAccountPlatform(Request.SnsType.GOOGLE));
        CreaturesConfig.serviceNation = ServiceNations.KOR;
        Assert.IsType<GooglePlayStoreAccount>(AccountManager.GetAccountPlatform(Request.SnsType.GOOGLE));
        Assert.Null(AccountManager.GetAccountPlatform(Request.SnsType.QQ));
    }

    [Fact]
    public void ACancelledOrFailedSignInShowsItsMessageAndTheLoginBoxAndGoogleRestartsAfterItsWait()
    {
        StartTitle(null, null);
        FB.willCancel = true;
        ClickLoginBox("Button_Facebook");
        Assert.False(GlobalSystemPopup.isOpen);
        Assert.NotNull(GameObject.Find("UI Root/Popup_LoginBox"));

        GLinkNaverId.willFail = true;
        SignIn.Click("UI Root/Popup_LoginBox/Button_Naver");
        Assert.Equal("Stand-in sign-in failed", Text("GlobalSystemPopup/Label_Content"));
        Assert.NotNull(GameObject.Find("UI Root/Popup_LoginBox"));
        SignIn.Click("GlobalSystemPopup/Button_Confirm");

        // A failed Google sign-in shows its popup after about five seconds: none at 4.9, one by
        // 5.1. Confirming it destroys the title's UI Root and builds a new one that shows the same
        // popup title as a first start, and the server has received nothing.
        UM_GameServiceManager.willFail = true;
        SignIn.Click("UI Root/Popup_LoginBox/Button_Google");
        Engine.Run(4.9f);
        Assert.False(GlobalSystemPopup.isOpen);
        Engine.Run(0.2f);
        Assert.Equal("구글 로그인 실패", Text("GlobalSystemPopup/Label_Title"));
        GameObject title = GameObject.Find("UI Root");
        SignIn.Click("GlobalSystemPopup/Button_Confirm");
        Engine.RunFrames(3);
        Assert.True(title == null && GameObject.Find("UI Root") != null && Text("GlobalSystemPopup/Label_Title") == "게스트 로그인");
        Assert.Empty(SignIn.server.receivedCommands);

        // With YcActivity failing, the PG title's own sign-in shows the error and its login box
        // offers a guest. On GODLIKE, a suspended Godlike sign-in shows no popup, leaves the box
        // up and sends nothing.
        YcActivity.willFail = true;
        StartTitle("PG", "PG");
        Assert.Equal("Stand-in sign-in failed", Text("GlobalSystemPopup/Label_Content"));
        Assert.NotNull(GameObject.Find("UI Root/Popup_LoginBox/Button_Guest"));
        StartTitle(null, "GODLIKE");
        GodlikeLoginUI.isSuspended = true;
        ClickLoginBox("Button_Godlike");
        Assert.False(GlobalSystemPopup.isOpen);
        Assert.NotNull(GameObject.Find("UI Root/Popup_LoginBox"));
        Assert.Empty(SignIn.server.receivedCommands);
    }

    [Fact]
    public void PublishersMapTheirLoginTypesAndPrefixes()
    {
        // An empty success callback lets each publisher's handler run without its title flow. Each
        // handler gets a JSON reply and the mapped type is checked: unknown YC and Oblerex types
        // give UNKNOWN, while MJ's "9" gives MJ.
        AccountManager.CallbackLoginSucceed = () => { };
        foreach (var login in new[] { ("IS_GOOGLE", Request.SnsType.GOOGLE), ("IS_FACEBOOK", Request.SnsType.FACEBOOK), ("IS_GUEST", Request.SnsType.GUEST), ("IS_ACCOUNT_SYS", Request.SnsType.PG), ("IS_OTHER", Request.SnsType.UNKNOWN) })
        {
            YcAccount.YcLoginSuccessed("{\"uid\":\"u1\",\"logintype\":\"" + login.Item1 + "\"}");
            Assert.Equal(login.Item2, Account.snsType);
        }
        foreach (var login in new[] { ("1", Request.SnsType.MJ), ("2", Request.SnsType.GUEST), ("3", Request.SnsType.QQ), ("4", Request.SnsType.WECHAT), ("9", Request.SnsType.MJ) })
        {
            MJAccount.MJLoginSuccessed("{\"uid\":\"u2\",\"token\":\"t2\",\"logintype\":\"" + login.Item1 + "\"}");
            Assert.Equal(login.Item2, Account.snsType);
        }
        foreach (var login in new[] { ("GU01", Request.SnsType.GUEST), ("ZM", Request.SnsType.ZING), ("ZL", Request.SnsType.ZALO), ("FB", Request.SnsType.FACEBOOK), ("GG", Request.SnsType.GOOGLE), ("XX", Request.SnsType.UNKNOWN) })
        {
            OblerexAccount.OblerexLoginSuccessed("{\"userID\":\"u3\",\"sessionID\":\"s3\",\"loginType\":\"" + login.Item1 + "\"}");
            Assert.Equal(login.Item2, Account.snsType);
        }
        // The last handler run, Oblerex's, leaves its userID as the id and an empty email.
        Assert.Equal(("u3", ""), (Account.mySnsID, Account.email));
    }

    [Fact]
    public void AnAccountThatCannotBeWrittenLeavesTheSavedOneAndSaysSo()
    {
        // A GUEST account is saved, then a FACEBOOK one is set in memory with a null first
        // argument. SaveFile must return false on it, and loading must still give the saved GUEST.
        SignIn.NewDataFolder();
        Account.WriteUserAccount("null", "saved-1", Request.SnsType.GUEST);
        Account.SetUserAccount(null, "100001", Request.SnsType.FACEBOOK);

        Assert.False(Account.SaveFile());
        Assert.True(Account.LoadUserAccount());
        Assert.Equal(("saved-1", Request.SnsType.GUEST), (Account.mySnsID, Account.snsType));
    }

    [Fact]
    public void AGuestLinksFacebookFromTheOptionViewAndTheGameRestartsSignedInWithIt()
    {
        // A tutorial is marked done so the test can see the link reset it; this default market
        // shows no Game Center link.
        StartTitle(null, null, Request.SnsType.GUEST);
        WaitForMainView();
        GSingleton<StorageScenario>.instance.SetCompletedTutorial(TutorialNo.CombatBigboss);
        OpenOption();
        Assert.Null(GameObject.Find("UI Root/Option/Account/Button_LinkGameCenter"));
        SignIn.Click("UI Root/Option/Account/Button_LinkFacebook");

        // Linking sends SNS_LOGIN with the Facebook id and sns_type 2. The game then signs in
        // again, a second LOGIN, now with that id; the tutorial is no longer done and the saved
        // type is FACEBOOK. Once linked, the Facebook link button is gone.
        Assert.True(SignIn.RunUntil(() => SignIn.server.receivedCommands.Count(c => c == "LOGIN") == 2));
        int link = SignIn.server.receivedCommands.IndexOf("SNS_LOGIN");
        Assert.Contains("\"sns_id\":\"100001\",\"sns_type\":2", SignIn.server.receivedRequests[link]);
        Assert.Contains("\"sns_id\":\"100001\"", SignIn.server.receivedRequests[SignIn.server.receivedCommands.LastIndexOf("LOGIN")]);
        Assert.False(GSingleton<StorageScenario>.instance.IsCompletedTutorial(TutorialNo.CombatBigboss));
        Assert.True(Account.LoadUserAccount());
        Assert.Equal(Request.SnsType.FACEBOOK, Account.snsType);
        WaitForMainView();
        OpenOption();
        Assert.Null(GameObject.Find("UI Root/Option/Account/Button_LinkFacebook"));
    }

    [Fact]
    public void ALinkToATakenAccountOffersTheSwitchAsksToConfirmOrSaysItIsTaken()
    {
        // SNS_LOGIN replies go into the reply text ahead of GET_INVITE_SNS_USER, used one per link
        // try in order: 171, 171, 169, then 1.
        string taken = SignIn.Replies(r => r.Replace("\"GET_INVITE_SNS_USER\"", "\"SNS_LOGIN\":[{\"error_code\":171},{\"error_code\":171},{\"error_code\":169},{\"error_code\":1}],\"GET_INVITE_SNS_USER\""));
        StartTitle(null, null, Request.SnsType.GUEST, taken);
        WaitForMainView();
        OpenOption();
        SignIn.Click("UI Root/Option/Account/Button_LinkFacebook");
        Assert.True(SignIn.RunUntil(() => GlobalSystemPopup.isOpen));
        Assert.Equal("연동된 계정 있음", Text("GlobalSystemPopup/Label_Title"));
        // Cancelling the 171 offer keeps the guest and leaves FB signed out.
        SignIn.Click("GlobalSystemPopup/Button_Cancel");
        Assert.Equal(Request.SnsType.GUEST, Account.snsType);
        Assert.False(FB.IsLoggedIn);

        // Once the market is IOS and the option view is opened again, it shows a Game Center link,
        // which also gets the 171 offer.
        CreaturesConfig.MarketPlatform = MarketPlatform.IOS;
        ContentsViewBase.GetView(ViewNo.Option).OpenView();
        SignIn.Click("UI Root/Option/Account/Button_LinkGameCenter");
        Assert.True(SignIn.RunUntil(() => GlobalSystemPopup.isOpen));
        Assert.Equal("연동된 계정 있음", Text("GlobalSystemPopup/Label_Title"));
        SignIn.Click("GlobalSystemPopup/Button_Cancel");

        // Error 169 gives a message rather than an offer.
        SignIn.Click("UI Root/Option/Account/Button_LinkNaver");
        Assert.True(SignIn.RunUntil(() => GlobalSystemPopup.isOpen));
        Assert.Equal("이미 다른 게임 데이터에 연동된 계정입니다.", Text("GlobalSystemPopup/Label_Content"));
        // A link the server fails otherwise changes nothing.
        SignIn.Click("GlobalSystemPopup/Button_Confirm");
        SignIn.Click("UI Root/Option/Account/Button_LinkFacebook");
        // Error 1 ends with no popup, so the test waits for the fourth SNS_LOGIN and for the wait
        // collider to close, then finds one LOGIN still and the saved guest.
        Assert.True(SignIn.RunUntil(() => SignIn.server.receivedCommands.Count(c => c == "SNS_LOGIN") == 4 && !WaitCollider.isOpen));
        Assert.Equal(1, SignIn.server.receivedCommands.Count(c => c == "LOGIN"));
        Account.LoadUserAccount();
        Assert.Equal(("saved-1", Request.SnsType.GUEST), (Account.mySnsID, Account.snsType));
    }

    [Fact]
    public void WeChatLinksThroughTheMjSdksSignIn()
    {
        // The replies give 169, then 1, to the two link tries.
        StartTitle("MJ", "MJ", null, SignIn.Replies(r => r.Replace("\"GET_INVITE_SNS_USER\"", "\"SNS_LOGIN\":[{\"error_code\":169},{\"error_code\":1}],\"GET_INVITE_SNS_USER\"")));
        WaitForMainView();
        // A guest of the MJ SDK.
        Account.SetUserAccount(string.Empty, "mj40001", Request.SnsType.GUEST);
        OpenOption();
        SignIn.Click("UI Root/Option/Account/Button_LinkWeChat");
        Assert.DoesNotContain("SNS_LOGIN", SignIn.server.receivedCommands);
        MJNativeSDK.SignIn("4");
        Assert.True(SignIn.RunUntil(() => GlobalSystemPopup.isOpen));
        Assert.Contains("\"sns_type\":9", SignIn.server.receivedRequests[SignIn.server.receivedCommands.IndexOf("SNS_LOGIN")]);
        Assert.Equal("이미 다른 게임 데이터에 연동된 계정입니다.", Text("GlobalSystemPopup/Label_Content"));

        // A link the server fails wipes nothing and does not restart.
        SignIn.Click("GlobalSystemPopup/Button_Confirm");
        SignIn.Click("UI Root/Option/Account/Button_LinkWeChat");
        MJNativeSDK.SignIn("4");
        // After the failed second link the saved type is still MJ, from the MJ title's sign-in,
        // not the in-memory GUEST set above.
        Assert.True(SignIn.RunUntil(() => SignIn.server.receivedCommands.Count(c => c == "SNS_LOGIN") == 2 && !WaitCollider.isOpen));
        Assert.True(Account.LoadUserAccount());
        Assert.Equal(Request.SnsType.MJ, Account.snsType);
    }

    [Fact]
    public void LoggingOutForgetsTheAccountAndRestartsAtTheTitle()
    {
        // A saved Facebook account signs FB in at the title. Logging out from the options must
        // sign FB out and leave no saved account, and after three frames the title shows the same
        // popup title as a first start.
        StartTitle(null, null, Request.SnsType.FACEBOOK);
        WaitForMainView();
        Assert.True(FB.IsLoggedIn);
        OpenOption();
        SignIn.Click("UI Root/Option/Account/Button_LogOut");
        Engine.RunFrames(3);

        Assert.False(FB.IsLoggedIn);
        Assert.False(Account.LoadUserAccount());
        Assert.Equal(SceneList.Title, SceneChanger.curScene);
        Assert.Equal("게스트 로그인", Text("GlobalSystemPopup/Label_Title"));
    }

    [Fact]
    public void InvitedFacebookFriendsBringTheServersGoldAndGemAndTheListReloads()
    {
        // The invite list is open once its third row exists. The counts and names shown come from
        // the reply text.
        StartTitle(null, null, Request.SnsType.FACEBOOK);
        WaitForMainView();
        SignIn.Click("UI Root/MainUIView/Icon_Invite");
        Assert.True(SignIn.RunUntil(() => GameObject.Find("UI Root/FacebookFriendListPopup/ScrollView/Grid/Item_2") != null));
        Assert.Equal(("3", "x280", "Lee Jun"), (Text("UI Root/FacebookFriendListPopup/Label_InviteValue"), Text("UI Root/FacebookFriendListPopup/Label_RewardValue"), Text("UI Root/FacebookFriendListPopup/ScrollView/Grid/Item_0/Label_Name")));

        // Item_0 is picked, and Item_1 is clicked twice so it ends unpicked; the request later
        // carries one id.
        SignIn.Click("UI Root/FacebookFriendListPopup/ScrollView/Grid/Item_0");
        SignIn.Click("UI Root/FacebookFriendListPopup/ScrollView/Grid/Item_1");
        SignIn.Click("UI Root/FacebookFriendListPopup/ScrollView/Grid/Item_1");

        // A cancelled or failed request invites nobody, and throws nothing.
        TextWriter error = Console.Error;
        // Console.Error is captured over the cancelled and failed sends, so any error they log
        // fails the test; it is put back before the check.
        StringWriter log = new StringWriter();
        Console.SetError(log);
        FB.willCancel = true;
        SignIn.Click("UI Root/FacebookFriendListPopup/Button_Send");
        FB.willCancel = false;
        FB.willFail = true;
        SignIn.Click("UI Root/FacebookFriendListPopup/Button_Send");
        FB.willFail = false;
        Console.SetError(error);
        Assert.Equal("", log.ToString());
        Assert.DoesNotContain("INVITE_SNS_USER", SignIn.server.receivedCommands);

        SignIn.Click("UI Root/FacebookFriendListPopup/Button_Send");
        Assert.True(SignIn.RunUntil(() => GlobalSystemPopup.isOpen));
        // The friends' pictures come through the server too, in their own time.
        Assert.Contains("\"invite_ids\":[\"AVinv1\"]", SignIn.server.receivedRequests[SignIn.server.receivedCommands.LastIndexOf("INVITE_SNS_USER")]);
        // The 2 friends and 560 gems match the reply's invited_count of 2 times the 280 reward
        // shown; gold and gem, and the gem label, take the server's figures.
        Assert.Equal("친구 2명을 초대해 보석 560개를 받았습니다.", Text("GlobalSystemPopup/Label_Content"));
        Assert.Equal((15100, 880), (GSingleton<StorageUser>.instance.gold, GSingleton<StorageUser>.instance.gem));
        Assert.Equal("880", Text("UI Root/MainUIView/TopUserInfo/Label_Gem"));

        SignIn.Click("GlobalSystemPopup/Button_Confirm");
        // Confirming reloads the list: the invite count becomes 5 and the picked row is no longer
        // checked.
        Assert.True(SignIn.RunUntil(() => Text("UI Root/FacebookFriendListPopup/Label_InviteValue") == "5"));
        Assert.Null(GameObject.Find("UI Root/FacebookFriendListPopup/ScrollView/Grid/Item_0/Check"));
    }

    [Fact]
    public void OnThePgNationTheFriendsComeThroughThePublisherAndNoNewInviteShowsTheOverlap()
    {
        // With invited_count set to 0 in the reply, inviting a listed friend must give the
        // already-invited message.
        StartTitle("PG", "PG", null, SignIn.Replies(r => r.Replace("\"invited_count\": 2", "\"invited_count\": 0")));
        WaitForMainView();
        SignIn.Click("UI Root/MainUIView/Icon_Invite");
        Assert.True(SignIn.RunUntil(() => GameObject.Find("UI Root/FacebookFriendListPopup/ScrollView/Grid/Item_2") != null));
        Assert.Equal("YCFbFriendList()", new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").calls.Last());

        SignIn.Click("UI Root/FacebookFriendListPopup/ScrollView/Grid/Item_2");
        SignIn.Click("UI Root/FacebookFriendListPopup/Button_Send");
        Assert.True(SignIn.RunUntil(() => GlobalSystemPopup.isOpen));
        Assert.Equal("이미 초대한 친구입니다.", Text("GlobalSystemPopup/Label_Content"));
    }

    [Fact]
    public void ComingBackAfterTheLimitAwayRestartsTheGameAndEndsARepeatedBattleAndTheAppReview()
    {
        StartTitle(null, null, Request.SnsType.GUEST);
        WaitForMainView();
        // The limit away is 1. The first focus loss and return comes at once: it clears the app
        // review flag and marks the AppRate tutorial done, and the repeated battle goes on.
        ApplicationFocus focus = UnityEngine.Object.FindObjectOfType<ApplicationFocus>();
        focus._limitPauseTime = 1;
        StorageUser user = GSingleton<StorageUser>.instance;
        user.IsRepetitionBattle = true;
        user.repetitionCount = 4;
        UIPopupDirectionHandler._staticIsOpenAppReview = true;

        Engine.SendApplicationFocus(false);
        Engine.SendApplicationFocus(true);
        Engine.RunFrames(3);
        Assert.Equal(SceneList.Contents, SceneChanger.curScene);
        Assert.False(UIPopupDirectionHandler._staticIsOpenAppReview);
        Assert.True(GSingleton<StorageScenario>.instance.IsCompletedTutorial(TutorialNo.AppRate));
        Assert.True(user.IsRepetitionBattle);

        // A sleep of 1.1 seconds passes the limit of 1. On return the repeated battle ends at
        // once, and the game signs in again, a second LOGIN, keeping the same ApplicationFocus and
        // a single NativeMessageReceiver.
        Engine.SendApplicationFocus(false);
        Thread.Sleep(1100);
        Engine.SendApplicationFocus(true);
        Assert.Equal((false, 0), (user.IsRepetitionBattle, user.repetitionCount));
        Assert.True(SignIn.RunUntil(() => SignIn.server.receivedCommands.Count(c => c == "LOGIN") == 2));
        Assert.Same(focus, UnityEngine.Object.FindObjectOfType<ApplicationFocus>());
        Assert.Single(UnityEngine.Object.FindObjectsOfType<NativeMessageReceiver>());

        // On PG with a limit of 0, even an instant return makes the last call to the publisher's
        // activity YCLogout(logout), and after three frames the scene is Contents.
        StartTitle("PG", "PG");
        WaitForMainView();
        focus = UnityEngine.Object.FindObjectOfType<ApplicationFocus>();
        focus._limitPauseTime = 0;
        Engine.SendApplicationFocus(false);
        Engine.SendApplicationFocus(true);
        Engine.RunFrames(3);
        Assert.Equal("YCLogout(logout)", new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").calls.Last());
        Assert.Equal(SceneList.Contents, SceneChanger.curScene);
    }
}
