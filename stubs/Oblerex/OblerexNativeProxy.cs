// Stand-in for the Oblerex native bridge (OblerexNativeProxy): it shows no screen. Its login signs in a stand-in user and
// sends the game's native message object OblerexLoginSuccessed with {"userID", "sessionID", "loginType", "userName"}
// (OblerexLoginFailed when a test sets willFail). It keeps each wallet opened and closes it unpaid; the wallet's payment
// would reach the game server by the publisher's server, not through the game.
using System.Collections.Generic;
using UnityEngine;

public static class OblerexNativeProxy
{
    /// <summary>Each wallet opened, as "ShowWallet(user, amount, product, transaction, extInfo)".</summary>
    public static readonly List<string> wallets = new List<string>();

    public static bool willFail;

    public static void OblerexLogin()
    {
        if (willFail)
            UnityPlayer.UnitySendMessage("NativeMessageReceiver", "OblerexLoginFailed", "{\"errorCode\":-1,\"message\":\"Stand-in sign-in failed\"}");
        else
            UnityPlayer.UnitySendMessage("NativeMessageReceiver", "OblerexLoginSuccessed", "{\"userID\":\"50001\",\"sessionID\":\"ob-session-50001\",\"loginType\":\"ZM\",\"userName\":\"standin_zing\"}");
    }

    public static void OblerexLogout()
    {
        Debug.Log("OblerexNativeProxy> OblerexLogout");
    }

    public static void ShowWallet(string userId, int amount, string productId, string transactionId, string extInfo)
    {
        Open("ShowWallet", userId, amount, productId, transactionId, extInfo);
    }

    public static void ShowWalletDirectSMS(string userId, int amount, string productId, string transactionId, string extInfo)
    {
        Open("ShowWalletDirectSMS", userId, amount, productId, transactionId, extInfo);
    }

    static void Open(string wallet, string userId, int amount, string productId, string transactionId, string extInfo)
    {
        string call = wallet + "(" + string.Join(", ", userId, amount, productId, transactionId, extInfo) + ")";
        wallets.Add(call);
        Debug.Log("OblerexNativeProxy> " + call + " : closed, unpaid");
    }
}
