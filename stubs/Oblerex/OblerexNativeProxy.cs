// Stand-in for the Oblerex native bridge's wallet (OblerexNativeProxy): it shows no wallet, keeps each wallet opened and closes
// it unpaid; the wallet's payment would reach the game server by the publisher's server, not through the game.
using System.Collections.Generic;
using UnityEngine;

public static class OblerexNativeProxy
{
    /// <summary>Each wallet opened, as "ShowWallet(user, amount, product, transaction, extInfo)".</summary>
    public static readonly List<string> wallets = new List<string>();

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
