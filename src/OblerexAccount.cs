/*
 * Bridges login for the Oblerex platform. PlatformLogIn and PlatformLogOut call into
 * OblerexNativeProxy, and the result comes back as a JSON string to OblerexLoginSuccessed or
 * OblerexLoginFailed. On success the loginType prefix is mapped to an SnsType, the user id is
 * stored as the SNS id, and AccountManager is told the login succeeded.
 */
using Creatures;
using creatures;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class OblerexAccount : AccountPlatform
{
    public override void PlatformConnect()
    {
    }

    public override void PlatformLoginForFriendList(VoidCallback callbackFunc)
    {
    }

    public override void PlatformLogIn()
    {
        OblerexNativeProxy.OblerexLogin();
    }

    public override void PlatformLogOut()
    {
        OblerexNativeProxy.OblerexLogout();
        AccountManager.GameLogOut();
    }

    public static void OblerexLoginFailed(string arg)
    {
        if (!string.IsNullOrEmpty(arg))
        {
            // Null or empty input, or JSON that is not an object, does nothing. A missing
            // errorCode or message key throws KeyNotFoundException from the dictionary indexer.
            IDictionary<string, object> dictionary = MJson.Deserialize(arg) as Dictionary<string, object>;
            if (dictionary != null)
            {
                long errorCode = (long) dictionary["errorCode"];
                string message = (string) dictionary["message"];
                AccountManager.LoginFailed(message);
            }
        }
    }

    public static void OblerexLoginSuccessed(string arg)
    {
        if (!string.IsNullOrEmpty(arg))
        {
            IDictionary<string, object> dictionary = MJson.Deserialize(arg) as Dictionary<string, object>;
            if (dictionary != null)
            {
                string sns_id = (string) dictionary["userID"];
                string userToken = (string) dictionary["sessionID"];
                string loginType = (string) dictionary["loginType"];
                string email = string.Empty;
                // userName is optional: when it is absent, email stays empty instead of throwing
                // as the required keys would.
                if (dictionary.ContainsKey("userName"))
                {
                    email = (string) dictionary["userName"];
                }
                Request.SnsType sns_type = Request.SnsType.UNKNOWN;
                // Only the first two letters decide. For example "FB" followed by anything gives
                // FACEBOOK, and an unmatched prefix leaves UNKNOWN.
                if (loginType.StartsWith("GU"))
                {
                    sns_type = Request.SnsType.GUEST;
                }
                else if (loginType.StartsWith("ZM"))
                {
                    sns_type = Request.SnsType.ZING;
                }
                else if (loginType.StartsWith("ZL"))
                {
                    sns_type = Request.SnsType.ZALO;
                }
                else if (loginType.StartsWith("FB"))
                {
                    sns_type = Request.SnsType.FACEBOOK;
                }
                else if (loginType.StartsWith("GG"))
                {
                    sns_type = Request.SnsType.GOOGLE;
                }
                GSingleton<AccountInfo>.instance.SetUserAccount(string.Empty, sns_id, sns_type);
                AccountManager.LoginSucceed();
            }
        }
    }
}
