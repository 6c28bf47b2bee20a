// Stand-in for the MJ publisher's native SDK, which starts with the game, shows its own login screen and calls the game
// back by name: it shows nothing. SignIn (the host calls it once the title is up on the MJ market) signs in its stand-in
// user with the login type given (1 its own account, 4 WeChat) and sends the game's native message object
// MJLoginSuccessed with {"uid", "token", "logintype"} (MJLoginCancel or MJLoginFailed when a test sets willCancel or willFail).
using UnityEngine;

public static class MJNativeSDK
{
    const string RECEIVER = "NativeMessageReceiver";

    public static bool willFail;
    public static bool willCancel;

    public static void SignIn(string loginType = "1")
    {
        if (willFail)
            UnityPlayer.UnitySendMessage(RECEIVER, "MJLoginFailed", "{\"err_code\":-2,\"err_msg\":\"Stand-in sign-in failed\"}");
        else if (willCancel)
            UnityPlayer.UnitySendMessage(RECEIVER, "MJLoginCancel", string.Empty);
        else
            UnityPlayer.UnitySendMessage(RECEIVER, "MJLoginSuccessed", "{\"uid\":\"mj40001\",\"token\":\"mjtoken-40001\",\"logintype\":\"" + loginType + "\"}");
    }
}
