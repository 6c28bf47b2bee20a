// Stand-in for Stan's Assets iOS Native receipt access (ISN_Security, ISN_LocalReceiptResult): the app's receipt lists the
// paid transactions of IOSInAppPurchaseManager; with none there is no receipt, and a refresh fails, as no App Store account
// is signed in.
using System;
using System.Text;
using SA.Common.Models;
using SA.Common.Pattern;

public class ISN_Security
{
    public static event Action<ISN_LocalReceiptResult> OnReceiptLoaded;
    public static event Action<Result> OnReceiptRefreshComplete;

    public void RetrieveLocalReceipt()
    {
        IOSInAppPurchaseManager store = Singleton<IOSInAppPurchaseManager>.Instance;
        byte[] receipt = store.transactions.Count == 0 ? null : Encoding.UTF8.GetBytes(string.Join("\n", store.transactions));
        if (OnReceiptLoaded != null)
            OnReceiptLoaded(new ISN_LocalReceiptResult { Receipt = receipt });
    }

    public void StartReceiptRefreshRequest()
    {
        if (OnReceiptRefreshComplete != null)
            OnReceiptRefreshComplete(new Result(new Error(0, "No App Store account is signed in")));
    }
}

public class ISN_LocalReceiptResult
{
    public byte[] Receipt;

    /// <summary>The receipt in base64, as it is sent to be verified.</summary>
    public string ReceiptString { get { return Receipt == null ? null : Convert.ToBase64String(Receipt); } }
}
