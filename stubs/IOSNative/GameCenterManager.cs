// Stand-in for iOS Native's GameCenterManager: it shows no Game Center sheet; Init signs in its stand-in player at once
// and raises OnAuthFinished. A test makes the next sign-in fail (willFail), as a cancelled or refused one does.
using System;
using SA.Common.Models;

public static class GameCenterManager
{
    public static bool willFail;

    public static event Action<Result> OnAuthFinished;

    public static bool IsInitialized { get; private set; }
    public static bool IsPlayerAuthenticated { get; private set; }
    public static GameCenterPlayer Player { get; private set; }

    public static void Init()
    {
        IsInitialized = IsPlayerAuthenticated = !willFail;
        Player = willFail ? new GameCenterPlayer(string.Empty, string.Empty) : new GameCenterPlayer("StandInAlias", "G:1000001");
        if (OnAuthFinished != null)
            OnAuthFinished(willFail ? new Result(new Error(2, "The requested operation has been cancelled.")) : new Result());
    }
}

/// <summary>The local player.</summary>
public class GameCenterPlayer
{
    public GameCenterPlayer(string alias, string id)
    {
        Alias = alias;
        Id = id;
    }

    public string Alias { get; private set; }
    public string Id { get; private set; }
}
