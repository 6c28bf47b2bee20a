/*
 * Signs in with Game Center and reports to AccountManager, either as the game's own account
 * (PlatformLogIn) or as a link to the current server account (PlatformConnect). When no
 * authenticated player is ready, both call GameCenterManager.Init with an OnAuthFinished handler
 * that unsubscribes itself on its first call. After a connect, the server's SNS_LOGIN reply
 * decides whether local game data is wiped and the game restarts under the Game Center id.
 */
using UnityEngine;
using Creatures;
using creatures;
using SA.Common.Models;

public class IOSGameCenterAccount : AccountPlatform
{
		
	public IOSGameCenterAccount()
	{
	}
	
	/// <summary>
	/// Set true when a login or connect starts, and false on logout or on a failed login.
	/// </summary>
	public static bool _isCancelGameCenterLogin = false;

    public override void PlatformLogIn()
    {
        if (GameCenterManager.IsInitialized)
        {
            // Once initialized, Alias becomes the account name and Id the account id, with no new
            // auth round.
            GSingleton<AccountInfo>.instance.SetUserAccount(GameCenterManager.Player.Alias, GameCenterManager.Player.Id, creatures.Request.SnsType.IOS);
            AccountManager.LoginSucceed();
        }
        else
        {
            // The handler is attached before Init so that the auth result reaches LoginCallBack,
            // which removes it again.
            GameCenterManager.OnAuthFinished += LoginCallBack;
            GameCenterManager.Init();
            _isCancelGameCenterLogin = true;
        }
    }

    public override void PlatformLogOut()
    {
        _isCancelGameCenterLogin = false;
        AccountManager.GameLogOut();
    }
    public override void PlatformConnect()
    {
        // Opened here and closed either by a failed auth in ConnetLoginCallBack or by the server
        // reply handler.
        WaitCollider.Open(AccountManager.ACCOUNT_PROC_COLLIDER_KEY);
        AccountManager.ClearLoginCallbacks();

        // Old handlers are cleared so that success leads to GameCenterConnectComplete rather than
        // to a handler from an earlier login.
        AccountManager.CallbackLoginSucceed = GameCenterConnectComplete;

        // An authenticated player with a non-empty Id skips Init and goes straight to the success
        // handler.
        if (GameCenterManager.IsPlayerAuthenticated && !string.IsNullOrEmpty(GameCenterManager.Player.Id))
        {
            AccountManager.LoginSucceed();
        }
        else
        {
            GameCenterManager.OnAuthFinished += ConnetLoginCallBack;
            GameCenterManager.Init();
        }
        _isCancelGameCenterLogin = true;
    }

    public override void PlatformLoginForFriendList(VoidCallback callbackFunc)
    {
    }

    #region "GameCenter Login"
    public void LoginCallBack(Result res)
    {
        GameCenterManager.OnAuthFinished -= LoginCallBack;
        if (res.IsSucceeded)
        {
            GSingleton<AccountInfo>.instance.SetUserAccount(GameCenterManager.Player.Alias, GameCenterManager.Player.Id, creatures.Request.SnsType.IOS);
            AccountManager.LoginSucceed();
        }
        else
        {
            _isCancelGameCenterLogin = false;
            AccountManager.LoginFailed("Cont_GameCenterLinkFail");
        }
    }

    public void ConnetLoginCallBack(Result res)
    {
        GameCenterManager.OnAuthFinished -= ConnetLoginCallBack;
        if (res.IsSucceeded)
        {
            AccountManager.LoginSucceed();
        }
        else
        {
            // A failed connect only closes the wait collider; no failure is reported to
            // AccountManager.
            WaitCollider.Close(AccountManager.ACCOUNT_PROC_COLLIDER_KEY);
        }
    }
    #endregion

    void GuestLogin()
    {
        if (GSingleton<AccountInfo>.instance.snsType != creatures.Request.SnsType.GUEST)
            GSingleton<AccountInfo>.instance.isNeedSaveAccountInfo = true;

        AccountManager.AccountLogIn(creatures.Request.SnsType.GUEST);
    }
    private void GameCenterConnectComplete()
    {
        creatures.Request msg = new creatures.Request();
        msg.sns_id = GameCenterManager.Player.Id;
        msg.sns_type = creatures.Request.SnsType.IOS;
        NetSingleton<GameNetHandler_Clone>.instance.Send(creatures.C2S_Command.SNS_LOGIN, msg, CallbackGameConnetComplete, true);
    }

    void CallbackGameConnetComplete(creatures.Response msg)
    {
        WaitCollider.Close(AccountManager.ACCOUNT_PROC_COLLIDER_KEY);

        // Codes 171 and 169 ask through the duplicate-link popup, which has only a confirm
        // handler. Code 0 switches at once, and any other code ends with just the collider closed.
        if (msg.error_code == 171 || msg.error_code == 169)
        {
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup("Title_LinkDuplication", "Cont_LinkDuplication", true);
            GlobalSystemPopup.SetConfirmationFunc(StartToGameCenterID);
        }
        else if (msg.error_code == 0)
        {
            StartToGameCenterID();
        }
    }

    void StartToGameCenterID()
    {
        string email = GameCenterManager.Player.Alias;
        string mySnsID = GameCenterManager.Player.Id;

        // Local game data is wiped and the Game Center account is written before the restart, so
        // the new session runs under that account.
        GAMEDATA_FILE.DeleteAllGameData();
        GSingleton<AccountInfo>.instance.WriteUserAccount(email, mySnsID, creatures.Request.SnsType.IOS);

        LoginManager.isAccountLogined = true;

        NetSingleton<GameNetHandler_Clone>.instance.ReStartGame();
    }
}
