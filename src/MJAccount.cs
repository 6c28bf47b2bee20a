/*
 * Handles an account platform whose login results arrive as JSON strings passed to static methods.
 * MJLoginSuccessed reads the user id, token and login type, maps the type to an SnsType, stores
 * the account and reports success to AccountManager. MJLoginFailed passes the error message on to
 * AccountManager.LoginFailed. PlatformConnect only registers WeChatConnectComplete as the login
 * success callback. The link request therefore goes to the game server when a later login
 * succeeds, and CallbackWeChatConnectComplete handles the answer.
 */
using Creatures;
using creatures;
using LitJson;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class MJAccount : AccountPlatform
{
    private string _msg = "login";
    private Request.SnsType m_snsType = Request.SnsType.UNKNOWN;

    public MJAccount(Request.SnsType accountType)
    {
        this.m_snsType = accountType;
    }

    private void CallbackWeChatConnectComplete(Response msg)
    {
        // These two error codes show the already-linked popup and leave local data untouched.
        // Only success takes the wipe-and-restart path; any other error leaves it all as it was.
        if ((msg.error_code == 171) || (msg.error_code == 169))
        {
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup("!", "kExistSnsAccount", false);
        }
        else if (msg.error_code == 0)
        {
            // The email and SNS id are read before DeleteAllGameData so they survive the wipe and
            // are written back with the WECHAT type.
            string email = GSingleton<AccountInfo>.instance.email;
            string mySnsID = GSingleton<AccountInfo>.instance.mySnsID;
            GAMEDATA_FILE.DeleteAllGameData();
            GSingleton<AccountInfo>.instance.WriteUserAccount(email, mySnsID, Request.SnsType.WECHAT);
            LoginManager.isAccountLogined = true;
            NetSingleton<GameNetHandler_Clone>.instance.ReStartGame();
        }
    }

    public static void MJFBShare()
    {
    }

    public static void MJInit()
    {
    }

    public static void MJLoginCancel(string arg)
    {
        AccountManager.LoginCanceled();
    }

    public static void MJLoginFailed(string arg)
    {
        // Null or empty input, or JSON that is not an object, does nothing, so AccountManager
        // hears of no failure. A missing err_code or err_msg key throws KeyNotFoundException from
        // the dictionary indexer.
        if (!string.IsNullOrEmpty(arg))
        {
            IDictionary<string, object> dictionary = MJson.Deserialize(arg) as Dictionary<string, object>;
            if (dictionary != null)
            {
                long errorCode = (long) dictionary["err_code"];
                string message = (string) dictionary["err_msg"];
                AccountManager.LoginFailed(message);
            }
        }
    }

    public static void MJLoginSuccessed(string arg)
    {
        if (!string.IsNullOrEmpty(arg))
        {
            JsonData data = JsonMapper.ToObject(arg);
            if (data != null)
            {
                string sns_id = (string) data["uid"];
                string userToken = (string) data["token"];
                string loginType = (string) data["logintype"];
                Request.SnsType sns_type = Request.SnsType.MJ;
                // logintype holds a number as text. For example "3" maps to QQ and "4" to WECHAT,
                // and any result outside 1 to 4 keeps the MJ default.
                switch (UI.ToInt(loginType))
                {
                    case 1:
                        sns_type = Request.SnsType.MJ;
                        break;

                    case 2:
                        sns_type = Request.SnsType.GUEST;
                        break;

                    case 3:
                        sns_type = Request.SnsType.QQ;
                        break;

                    case 4:
                        sns_type = Request.SnsType.WECHAT;
                        break;
                }
                // The token is stored alongside the id here, while the other account classes call
                // SetUserAccount with an empty first argument.
                GSingleton<AccountInfo>.instance.SetMJUserAccount(sns_id, userToken, sns_type);
                AccountManager.LoginSucceed();
            }
        }
    }

    public static void MJLogout()
    {
    }

    private static int MJTimeStamp()
    {
        return (int) GSingleton<StorageUser>.instance.createTimeStamp;
    }

    public static void MJUserCreate(string szUserID, string szUserName, string szUserLevel, string szServerID, string szServerName)
    {
    }

    public static void MJUserLevelUp(string szUserID, string szUserName, string szUserLevel, string szServerID, string szServerName)
    {
    }

    public static void MJUserLogin(string szUserID, string szUserName, string szUserLevel, string szServerID, string szServerName)
    {
    }

    public override void PlatformConnect()
    {
        AccountManager.ClearLoginCallbacks();
        // No login is started here. The link request is sent when AccountManager next reports a
        // successful login.
        AccountManager.CallbackLoginSucceed = new VoidCallback(this.WeChatConnectComplete);
    }

    public override void PlatformLoginForFriendList(VoidCallback callbackFunc)
    {
    }

    public override void PlatformLogIn()
    {
    }

    public override void PlatformLogOut()
    {
        AccountManager.GameLogOut();
    }

    private void WeChatConnectComplete()
    {
        Request request = new Request {
            sns_id = GSingleton<AccountInfo>.instance.mySnsID,
            sns_type = Request.SnsType.WECHAT
        };
        NetSingleton<GameNetHandler_Clone>.instance.Send(C2S_Command.SNS_LOGIN, request, new ResponseDelegate(this.CallbackWeChatConnectComplete), true, NorreNor.EncryptionMode.kNone);
    }
}
