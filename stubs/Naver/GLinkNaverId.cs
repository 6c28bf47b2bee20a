// Stand-in for the Naver GLink plug-in's Naver ID login (GLinkNaverId): it shows no login screen; login signs in its
// stand-in user and sends the result to the game's native message object by name, as the plug-in's native side does:
// NaverLoginSuccessed with {"id", "email"}, or NaverLoginCancel or NaverLoginFailed when a test sets willCancel or willFail.
using UnityEngine;

public class GLinkNaverId
{
    const string RECEIVER = "NativeMessageReceiver";

    public static bool willFail;
    public static bool willCancel;

    static readonly GLinkNaverId _instance = new GLinkNaverId();

    public static GLinkNaverId sharedInstance()
    {
        return _instance;
    }

    public void login()
    {
        if (willFail)
            UnityPlayer.UnitySendMessage(RECEIVER, "NaverLoginFailed", "Stand-in sign-in failed");
        else if (willCancel)
            UnityPlayer.UnitySendMessage(RECEIVER, "NaverLoginCancel", string.Empty);
        else
            UnityPlayer.UnitySendMessage(RECEIVER, "NaverLoginSuccessed", "{\"id\":\"N30001\",\"email\":\"standin@naver.example\"}");
    }

    public void logout()
    {
        Debug.Log("GLinkNaverId> logout");
    }
}
