// Stand-in for the Godlike publisher's login UI (GodlikeLoginUI, GodlikeLoginInfo, GodlikeLoginTokenState): it shows no
// screen; StartLogin signs in its stand-in user and hands the result back at once. A test makes the next sign-in fail
// with an expired token (willFail) or find the account suspended (isSuspended), which the game takes as cancelled.
using System;
using UnityEngine;

public class GodlikeLoginUI
{
    public static readonly GodlikeLoginUI Instance = new GodlikeLoginUI();

    public static bool willFail;
    public static bool isSuspended;

    public void StartLogin(Action<GodlikeLoginInfo> onResult)
    {
        GodlikeLoginInfo info = new GodlikeLoginInfo { IsAccountAvailiable = !isSuspended, TokenState = willFail ? GodlikeLoginTokenState.Expired : GodlikeLoginTokenState.Valid };
        if (info.IsAccountAvailiable && !willFail)
        {
            info.IsSuccess = true;
            info.AccountId = 7700123;
            info.Username = "standin_godlike";
        }
        onResult(info);
    }

    /// <summary>Forgets the saved device token.</summary>
    public void ClearState()
    {
        Debug.Log("GodlikeLoginUI> ClearState");
    }
}

public class GodlikeLoginInfo
{
    public bool IsSuccess;
    public long AccountId;
    public string Username;
    public bool IsAccountAvailiable;
    public GodlikeLoginTokenState TokenState;
}

public enum GodlikeLoginTokenState
{
    Valid,
    Expired,
}
