// Stand-in for Stan's Assets Ultimate Mobile billing (UM_InAppPurchaseManager and its results): on Android it is the Google
// Play billing of Android Native (AndroidInAppPurchaseManager), whose service always connects.
using System;

public class UM_InAppPurchaseManager
{
    public static readonly UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();

    public event Action<UM_BillingConnectionResult> OnServiceConnected;

    public bool IsConnected { get; private set; }

    public void Connect()
    {
        IsConnected = true;
        if (OnServiceConnected != null)
            OnServiceConnected(new UM_BillingConnectionResult { isSuccess = true });
    }
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;
}

public class UM_PurchaseResult
{
}
