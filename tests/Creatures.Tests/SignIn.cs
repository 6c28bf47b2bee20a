using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Creatures;
using creatures;
using GameServer;
using UnityEngine;

/// <summary>
/// The stand-in server in this process, and the title scene's start pointed at it, as the host
/// runs them.
/// </summary>
static class SignIn
{
    public static ReplyServer server;

    /// <summary>
    /// "{port}" in the replies becomes the server's port. The game's web posts and downloads go
    /// through it, as start.sh's http_proxy has them do.
    /// </summary>
    public static void StartServer(string replies)
    {
        if (server != null) server.Stop();
        server = new ReplyServer("{}") { log = null };
        int port = server.Start(0);
        foreach (var reply in System.Text.Json.JsonDocument.Parse(replies).RootElement.EnumerateObject())
            server.SetReply(reply.Name, reply.Value.GetRawText().Replace("\"{port}\"", port.ToString()));
        Environment.SetEnvironmentVariable(TitleManager.LOGIN_SERVER_SETTING, "127.0.0.1:" + port);
        System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:" + port);
    }

    public static string NewDataFolder()
    {
        Engine.Reset();
        string folder = Path.Combine(Path.GetTempPath(), "creatures-signin-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Application.persistentDataPath = folder;
        return folder;
    }

    /// <summary>
    /// The sample reply file, pointed at the in-process server.
    /// </summary>
    public static string Replies(Func<string, string> change = null)
    {
        string replies = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/GameServer/replies.json")).Replace("40571", "\"{port}\"");
        return change == null ? replies : change(replies);
    }

    /// <summary>
    /// A saved guest account signs in with the replies; the day's first login unless isNewDay is false.
    /// </summary>
    public static void SignInAndLoad(string replies, bool isNewDay = true, string marketPlatform = null)
    {
        StartServer(replies);
        GSingleton<AccountInfo>.instance.SetUserAccount("null", "device-9", Request.SnsType.GUEST);
        GSingleton<AccountInfo>.instance.WriteUserAccount();
        GSingleton<UserSaveGameData>.instance.lastLoginDate = isNewDay ? DateTime.MinValue : DateTime.Today;
        if (GSingleton<NewMarkInfo>.instance != null)
            GAMEDATA_FILE.GetInstance(GameDataType.NewMarkInfo)._fileFullPath = string.Empty;
        StartTitle(marketPlatform);
    }

    /// <summary>
    /// Signs in with the sample replies on a later login of the day and waits for the main view.
    /// </summary>
    public static void EnterContents(Func<string, string> change = null, string marketPlatform = null)
    {
        NewDataFolder();
        SignInAndLoad(Replies(change), false, marketPlatform);
        if (!RunUntil(() => ContentsViewBase.GetView(ViewNo.MainUIView) != null && ContentsViewBase.openView == ContentsViewBase.GetView(ViewNo.MainUIView)))
            throw new TimeoutException("the main view did not open");
        Engine.Step();
    }

    /// <summary>
    /// A new start of the game (the last one's kept objects go without saving), as the host's; on
    /// the MJ market its SDK then signs in by itself.
    /// </summary>
    public static void StartTitle(string marketPlatform = null)
    {
        SceneChanger.curScene = SceneList.Title;
        Engine.Reset();
        Environment.SetEnvironmentVariable(TitleManager.MARKET_PLATFORM_SETTING, marketPlatform);
        SceneChanger.preScene = SceneList.None;
        SceneChanger.nextScene = SceneList.None;
        LoginManager.isAccountLogined = false;
        MapScenes();
        new GameObject("TitleManager").AddComponent<TitleManager>();
        // The title signs in on its second frame, once the play-time cap has started.
        Engine.Step();
        Engine.Step();
        if (marketPlatform == "MJ")
            MJNativeSDK.SignIn();
    }

    /// <summary>
    /// The host's starts of the title (on a restart), loading, prologue, contents and dungeon scenes.
    /// </summary>
    public static void MapScenes()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Title") new GameObject("TitleManager").AddComponent<TitleManager>();
            if (scene.name == "Loading") new GameObject("SceneLoader").AddComponent<SceneLoader>();
            if (scene.name == "Prologue") new GameObject("PrologueManager").AddComponent<PrologueManager>();
            if (scene.name == "Contents") new GameObject("ContentsManager").AddComponent<ContentsManager>();
            if (scene.name == "Dungeon") new GameObject("GameHandler").AddComponent<GameHandler>();
        };
    }

    public static void Click(string path)
    {
        GameObject.Find(path).SendMessage("OnClick");
    }

    /// <summary>
    /// The key goes down and up in the next frame, as the host's key command does.
    /// </summary>
    public static void Key(KeyCode key)
    {
        Engine.PressKey(key);
        Engine.Step();
    }

    /// <summary>
    /// Runs frames in real time until the condition holds; false when it never did.
    /// </summary>
    public static bool RunUntil(Func<bool> condition, float seconds = 5f)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.Elapsed.TotalSeconds < seconds)
        {
            Engine.Step();
            if (condition()) return true;
            Thread.Sleep(2);
        }
        return false;
    }
}
