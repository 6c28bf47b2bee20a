// Stand-in for the PG publisher's activity's sign-in and friend list (the YC* methods the game calls on
// UnityPlayer.currentActivity in a PG build, answered here after the engine's AndroidJavaObject records them): it shows
// no screen. YCLogin signs in its stand-in user and sends the game's native message object YcLoginSuccessed with
// {"uid", "logintype"} (YcLoginCancel or YcLoginFailed when a test sets willCancel or willFail); YCFbFriendList sends
// OnFriendsCallBack with the invitable friends of the Facebook stand-in's user.
using UnityEngine;

public static class YcActivity
{
    const string RECEIVER = "NativeMessageReceiver";

    public static bool willFail;
    public static bool willCancel;

    internal static void Answer(string methodName)
    {
        switch (methodName)
        {
            case "YCLogin":
                if (willFail)
                    UnityPlayer.UnitySendMessage(RECEIVER, "YcLoginFailed", "{\"code\":-1,\"msg\":\"Stand-in sign-in failed\"}");
                else if (willCancel)
                    UnityPlayer.UnitySendMessage(RECEIVER, "YcLoginCancel", string.Empty);
                else
                    UnityPlayer.UnitySendMessage(RECEIVER, "YcLoginSuccessed", "{\"uid\":\"pg20001\",\"logintype\":\"IS_ACCOUNT_SYS\"}");
                break;
            case "YCFbFriendList":
                UnityPlayer.UnitySendMessage(RECEIVER, "OnFriendsCallBack", FB.Graph("/me/invitable_friends?limit=1000"));
                break;
        }
    }
}
