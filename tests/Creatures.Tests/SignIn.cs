using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Creatures;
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
    /// "{port}" in the replies becomes the server's port.
    /// </summary>
    public static void StartServer(string replies)
    {
        if (server != null) server.Stop();
        server = new ReplyServer("{}") { log = null };
        int port = server.Start(0);
        foreach (var reply in System.Text.Json.JsonDocument.Parse(replies).RootElement.EnumerateObject())
            server.SetReply(reply.Name, reply.Value.GetRawText().Replace("\"{port}\"", port.ToString()));
        Environment.SetEnvironmentVariable(TitleManager.LOGIN_SERVER_SETTING, "127.0.0.1:" + port);
    }

    public static string NewDataFolder()
    {
        Engine.Reset();
        string folder = Path.Combine(Path.GetTempPath(), "creatures-signin-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Application.persistentDataPath = folder;
        return folder;
    }

    public static void StartTitle(string marketPlatform = null)
    {
        Engine.Reset();
        Environment.SetEnvironmentVariable(TitleManager.MARKET_PLATFORM_SETTING, marketPlatform);
        SceneChanger.preScene = SceneList.None;
        SceneChanger.curScene = SceneList.Title;
        SceneChanger.nextScene = SceneList.None;
        MapScenes();
        new GameObject("TitleManager").AddComponent<TitleManager>();
        Engine.Step();
    }

    /// <summary>
    /// The host's starts of the loading and dungeon scenes.
    /// </summary>
    public static void MapScenes()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Loading") new GameObject("SceneLoader").AddComponent<SceneLoader>();
            if (scene.name == "Dungeon") new GameObject("GameHandler").AddComponent<GameHandler>();
        };
    }

    public static void Click(string path)
    {
        GameObject.Find(path).SendMessage("OnClick");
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
