/*
 * Wraps an Android SDK reached through AndroidProxy.Call, which invokes the named method on the
 * current Unity activity. The role methods read the user's id, nickname, guild, rank, VIP level
 * and gem count from StorageUser and pass them all as strings. Login results come back as JSON
 * strings to YcLoginSuccessed, YcLoginFailed or YcLoginCancel and are forwarded to AccountManager.
 * _isLoginRole links PlatformLogIn to YcLoginRole so that the login role report goes out once per
 * login.
 */
using Creatures;
using creatures;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class YcAccount : AccountPlatform
{
    /// <summary>
    /// Cleared by PlatformLogIn and set by the first YcLoginRole call after it; later calls send
    /// nothing until the next login.
    /// </summary>
    private static bool _isLoginRole;
    private string _msg = "login";
    private static YcAccount ycSdk = null;

    public static void YcCreateRole()
    {
        // AndroidProxy.Call is conditional on UNITY_ANDROID, so this whole call, including the
        // StorageUser reads for its arguments, is left out of other builds.
        AndroidProxy.Call("YCCreateRole", new object[] { GSingleton<StorageUser>.instance.userId.ToString(), GSingleton<StorageUser>.instance.nickName, GSingleton<StorageUser>.instance.vipLevel.ToString(), GSingleton<StorageUser>.instance.gem.ToString() });
    }

    public static void YcFBFrendList()
    {
        AndroidProxy.Call("YCFbFriendList", new object[0]);
    }

    public static void YcFBShare()
    {
        AndroidProxy.Call("YCShare", new object[0]);
    }

    public static void YcInit()
    {
        AndroidProxy.Call("YCInit", new object[0]);
    }

    public static void YcLevelRole()
    {
        // The guild id and name stay empty strings when guildData is null, so the SDK still
        // receives all seven arguments.
        string guildID = string.Empty;
        string guildName = string.Empty;
        if (GSingleton<StorageUser>.instance.guildData != null)
        {
            guildID = GSingleton<StorageUser>.instance.guildId.ToString();
            guildName = GSingleton<StorageUser>.instance.guildData.name;
        }
        AndroidProxy.Call("YCLevelRole", new object[] { GSingleton<StorageUser>.instance.userId.ToString(), GSingleton<StorageUser>.instance.nickName, guildID, guildName, GSingleton<StorageUser>.instance.rank.ToString(), GSingleton<StorageUser>.instance.vipLevel.ToString(), GSingleton<StorageUser>.instance.gem.ToString() });
    }

    public static void YcLoginCancel(string arg)
    {
        AccountManager.LoginCanceled();
    }

    public static void YcLoginFailed(string arg)
    {
        if (!string.IsNullOrEmpty(arg))
        {
            // Null or empty input, or JSON that is not an object, does nothing. A missing code or
            // msg key throws KeyNotFoundException from the dictionary indexer.
            IDictionary<string, object> dictionary = MJson.Deserialize(arg) as Dictionary<string, object>;
            if (dictionary != null)
            {
                long errorCode = (long) dictionary["code"];
                string message = (string) dictionary["msg"];
                AccountManager.LoginFailed(message);
            }
        }
    }

    public static void YcLoginRole()
    {
        if (!_isLoginRole)
        {
            _isLoginRole = true;
            string guildID = string.Empty;
            string guildName = string.Empty;
            if (GSingleton<StorageUser>.instance.guildData != null)
            {
                guildID = GSingleton<StorageUser>.instance.guildId.ToString();
                guildName = GSingleton<StorageUser>.instance.guildData.name;
            }
            AndroidProxy.Call("YCLoginRole", new object[] { GSingleton<StorageUser>.instance.userId.ToString(), GSingleton<StorageUser>.instance.nickName, guildID, guildName, GSingleton<StorageUser>.instance.rank.ToString(), GSingleton<StorageUser>.instance.vipLevel.ToString(), GSingleton<StorageUser>.instance.gem.ToString() });
        }
    }

    public static void YcLoginSuccessed(string arg)
    {
        if (!string.IsNullOrEmpty(arg))
        {
            IDictionary<string, object> dictionary = MJson.Deserialize(arg) as Dictionary<string, object>;
            if (dictionary != null)
            {
                string sns_id = (string) dictionary["uid"];
                string loginType = (string) dictionary["logintype"];
                Request.SnsType sns_type = Request.SnsType.UNKNOWN;
                // loginType must match one of the four strings exactly, case included; any other
                // value is stored as UNKNOWN.
                if (loginType == "IS_GOOGLE")
                {
                    sns_type = Request.SnsType.GOOGLE;
                }
                else if (loginType == "IS_FACEBOOK")
                {
                    sns_type = Request.SnsType.FACEBOOK;
                }
                else if (loginType == "IS_GUEST")
                {
                    sns_type = Request.SnsType.GUEST;
                }
                else if (loginType == "IS_ACCOUNT_SYS")
                {
                    sns_type = Request.SnsType.PG;
                }
                // The first SetUserAccount argument is left empty, and the uid becomes the SNS id.
                GSingleton<AccountInfo>.instance.SetUserAccount(string.Empty, sns_id, sns_type);
                AccountManager.LoginSucceed();
            }
        }
    }

    public static void YcLogout()
    {
        AndroidProxy.Call("YCLogout", new object[] { "logout" });
    }

    public override void PlatformConnect()
    {
    }

    public override void PlatformLoginForFriendList(VoidCallback callbackFunc)
    {
    }

    public override void PlatformLogIn()
    {
        // Reset before the SDK login starts, so that the next YcLoginRole call sends its report
        // again.
        _isLoginRole = false;
        AndroidProxy.Call("YCLogin", new object[] { this._msg });
    }

    public override void PlatformLogOut()
    {
        AndroidProxy.Call("YCLogout", new object[] { this._msg });
    }
}
