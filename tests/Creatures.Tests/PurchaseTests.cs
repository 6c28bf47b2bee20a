/*
 * Exercises the shop purchase flow for each market and service nation, using store clients that
 * pay only when their static willPay flag is set. EnterShop signs in and opens the Charge tab, and
 * Buy clicks an item and waits for the request it sends. Posted waits for a verify form sent to
 * the same server, which logs it as a "POST <url>" command. Dispose resets the static flags, the
 * nation setting and the wait colliders after every test, so one test's payment state cannot reach
 * the next.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using Creatures;
using IgaworksUnityAOS;
using OneStore;
using SA.Common.Pattern;
using UnityEngine;
using Xunit;

public class PurchaseTests : IDisposable
{
    /// <summary>
    /// Used to read the calls recorded on the current activity object.
    /// </summary>
    const string ActivityClass = "com.unity3d.player.UnityPlayer";

    /// <summary>
    /// Signs in with the market and nation settings and opens the shop on its Charge items.
    /// </summary>
    static void EnterShop(string market = null, string nation = null)
    {
        // A null nation removes any earlier setting of the variable.
        Environment.SetEnvironmentVariable(TitleManager.SERVICE_NATION_SETTING, nation);
        SignIn.EnterContents(null, market);
        ((ShopPopup)PopupBase.GetPopup(PopupUINo.ShopPopup)).OpenPopup(ShopCategory.Charge, false);
    }

    /// <summary>
    /// Presses the store item's buy button and lets the reply to the request it sent be handled;
    /// returns the request.
    /// </summary>
    static string Buy(int storeTableId, string command = "GET_PURCHASE_INFO")
    {
        // Commands already logged before the click; the first one after it is this buy's request.
        int sent = SignIn.server.receivedCommands.Count;
        SignIn.Click("UI Root/ShopPopup/List/Item_" + storeTableId + "/Button_Buy");
        Assert.True(SignIn.RunUntil(() => SignIn.server.receivedCommands.Count > sent));
        // A further 0.3 seconds lets the reply be handled before the caller checks its effects.
        SignIn.RunUntil(() => false, 0.3f);
        Assert.Equal(command, SignIn.server.receivedCommands[sent]);
        return SignIn.server.receivedRequests[sent];
    }

    static bool IsPosted(string url)
    {
        return SignIn.server.receivedCommands.Contains("POST " + url);
    }

    /// <summary>
    /// The form last posted to the address, once it has come.
    /// </summary>
    static NameValueCollection Posted(string url)
    {
        Assert.True(SignIn.RunUntil(() => IsPosted(url)));
        // LastIndexOf picks the newest post to that address, and its body is parsed as URL-encoded
        // form fields.
        return HttpUtility.ParseQueryString(SignIn.server.receivedRequests[SignIn.server.receivedCommands.LastIndexOf("POST " + url)]);
    }

    static bool AnyPost()
    {
        return SignIn.server.receivedCommands.Any(c => c.StartsWith("POST"));
    }

    /// <summary>
    /// xUnit calls Dispose after each test in this class.
    /// </summary>
    public void Dispose()
    {
        Environment.SetEnvironmentVariable(TitleManager.SERVICE_NATION_SETTING, null);
        AndroidInAppPurchaseManager.Client.willPay = false;
        Singleton<IOSInAppPurchaseManager>.Instance.willPay = false;
        Onestore_IapCallManager.willPay = false;
        WaitCollider.Close(YcPurchase.YC_PAY_PROC_COLLIDER_KEY);
        WaitCollider.Close(UMIosPurchase.IOS_WAIT_COLLIDER);
        AccountInfo.instance._serverIndex = 0;
    }

    [Fact]
    public void GooglePlayBuysTheItemsProductAndOnlyAPaidPurchaseIsVerifiedAndReported()
    {
        EnterShop();
        // Without willPay the store does not pay: the request goes out with store code 0, but
        // nothing is posted.
        Assert.Contains("\"buy_item_info\":{\"shop_data_id\":1001,\"popup_seq\":0,\"store_code\":0,\"event_id\":0}", Buy(1));
        Assert.False(AnyPost());

        AndroidInAppPurchaseManager.Client.willPay = true;
        Buy(1);
        // orderId and purchaseToken must be those of the store's newest purchase, and productId
        // must be the item's Google product.
        NameValueCollection form = Posted("http://live-web.example/kor_payment/google_verify-kor_live.php");
        Assert.Equal("1001-000001", form["seq"]);
        Assert.Equal(AndroidInAppPurchaseManager.Client.Inventory.Purchases.Last().OrderId, form["orderId"]);
        Assert.Equal("android.gem.100", form["productId"]);
        Assert.Equal(AndroidInAppPurchaseManager.Client.Inventory.Purchases.Last().Token, form["purchaseToken"]);
        Assert.Contains("Adbrix.purchase(GOOGLE, android.gem.100, 보석 100개, 1200, 1, KR_KRW, )", IgaworksUnityPluginAOS.sent);
    }

    [Fact]
    public void AppStoreShowsTheFailedPaymentWhenUnpaidAndPostsTheReceiptOneAndAHalfSecondsAfterPayment()
    {
        EnterShop("IOS");
        // Unpaid, the App Store flow shows the failure popup and leaves the wait collider closed.
        SignIn.Click("UI Root/ShopPopup/List/Item_1/Button_Buy");
        Assert.True(SignIn.RunUntil(() => GameObject.Find("InstancePopup") != null));
        Assert.Contains("\"store_code\":1", SignIn.server.receivedRequests.Last());
        Assert.Equal("결제에 실패했습니다.", GameObject.Find("InstancePopup/Label_Message").GetComponent<UILabel>().text);
        Assert.False(WaitCollider.isOpen);

        Singleton<IOSInAppPurchaseManager>.Instance.willPay = true;
        SignIn.Click("UI Root/ShopPopup/List/Item_1/Button_Buy");
        Assert.True(SignIn.RunUntil(() => UMIosPurchase._isIOSPurchase));
        string url = "http://live-web.kr-payment.example/kor_payment/apple_verify-kor_live.php";
        // After 1.4 seconds of engine time and a 200 ms pause for the server thread, the receipt
        // must not have been posted yet. Posted then waits until it is.
        Engine.Run(1.4f);
        Thread.Sleep(200);
        Assert.False(IsPosted(url));
        NameValueCollection form = Posted(url);
        Assert.Equal("1001-000001", form["seq"]);
        // The receipt is Base64 text whose last line starts with the product id.
        Assert.StartsWith("ios.gem.100 ", Encoding.UTF8.GetString(Convert.FromBase64String(form["receipt"])).Split('\n').Last());
    }

    [Fact]
    public void OneStoreAsksForThePaymentAndPostsAPaidOneAsATestPurchase()
    {
        EnterShop("ONE");
        // The One store market sends store code 2.
        Assert.Contains("\"store_code\":2", Buy(2));
        Assert.False(AnyPost());

        Onestore_IapCallManager.willPay = true;
        Buy(2);
        // A paid purchase is posted flagged test=true, with a SANDBOX purchase id.
        NameValueCollection form = Posted("http://live-web.example/kor_payment/onestore_verify-kor_live.php");
        Assert.StartsWith("ONESTORE-", form["txid"]);
        Assert.Equal("true", form["test"]);
        Assert.StartsWith("SANDBOX", form["purchaseId"]);
        Assert.Contains("Adbrix.purchase(ONESTORE, android.gem.550, 보석 550개, 5900, 1, KR_KRW, )", IgaworksUnityPluginAOS.sent);
    }

    [Fact]
    public void ThePublishersPaymentIsCalledWithTheProductAmountTransactionAndCallbackAndWaits()
    {
        EnterShop("PG", "PG");
        // The publisher's pay call gets the product, amount 30, the transaction id and the
        // callback address, and the wait collider is open afterwards.
        Buy(1);
        Assert.Equal("YCPay(android.gem.100, 30, 1001-000001, http://live.tw-payment.example/pg_payment/purchase_callback.php)",
            new AndroidJavaClass(ActivityClass).GetStatic<AndroidJavaObject>("currentActivity").calls.Last());
        Assert.True(WaitCollider.isOpen);
    }

    [Fact]
    public void VietnamOpensTheWalletOrTheSmsWalletForTheSmsItem()
    {
        EnterShop(null, "VNM");
        // Vietnam sends GET_ZALO_PURCHASE_INFO instead. Item 1 opens the wallet and item 2, shop
        // id 7001, opens the SMS wallet, both with amount, product and a JSON payload.
        Buy(1, "GET_ZALO_PURCHASE_INFO");
        Assert.Equal("ShowWallet(50001, 22000, android.gem.100, 900001, {\"test\":\"false\",\"shop_data_id\":\"1001\",\"popup_seq\":\"0\"})", OblerexNativeProxy.wallets.Last());
        Buy(2, "GET_ZALO_PURCHASE_INFO");
        Assert.Equal("ShowWalletDirectSMS(50001, 110000, android.gem.550, 900001, {\"test\":\"false\",\"shop_data_id\":\"7001\",\"popup_seq\":\"0\"})", OblerexNativeProxy.wallets.Last());
    }

    [Fact]
    public void MjChecksThePurchaseWithTheServerAndOpensItsWait()
    {
        EnterShop("MJ", "MJ");
        Assert.Contains("\"shop_data_id\":1001", Buy(1));
        Assert.True(WaitCollider.isOpen);
    }

    [Fact]
    public void APreCheckErrorShowsItsMessageAndAPriceUnderOneAsksTheStoreNothing()
    {
        EnterShop();
        AndroidInAppPurchaseManager.Client.willPay = true;
        // Four replies for four buys, expected in order to give the four messages in the loop.
        // Error code 99 falls to the unknown message.
        SignIn.server.SetReply("GET_PURCHASE_INFO", "[{\"error_code\":1},{\"error_code\":2},{\"error_code\":3},{\"error_code\":99}]");
        foreach (string message in new[] { "Error : Field Missing", "Error : Invalid ShopItem", "Error : Cannot Bought", "Error : Unknown" })
        {
            Buy(1);
            Assert.Equal(message, GameObject.Find("GlobalSystemPopup/Label_Content").GetComponent<UILabel>().text);
            // No store purchase may follow a failed pre-check.
            Assert.Empty(AndroidInAppPurchaseManager.Client.Inventory.Purchases);
        }

        SignIn.server.SetReply("GET_PURCHASE_INFO", "{\"error_code\":0}");
        TableTierPriceData tier = TableTierPrice.GetData(1);
        // Tier 1 is swapped for a row holding 0.4, under one. The finally block restores it so
        // later tests see the real table.
        TableTierPrice.GetSheet()[1] = new TableTierPriceData("1\tTier1\t0\t0\t0\t0.4\t0\t0\t0\t0\t0\t0".Split('\t'));
        try
        {
            Buy(1);
            Assert.Empty(AndroidInAppPurchaseManager.Client.Inventory.Purchases);
        }
        finally
        {
            TableTierPrice.GetSheet()[1] = tier;
        }
    }

    [Fact]
    public void GooglePlaysConnectAtTheStartConsumesThePurchasesOwned()
    {
        // A purchase already owned before the title starts must be consumed during the store
        // connect at start-up.
        AndroidInAppPurchaseManager.Client.Inventory.Purchases.Add(new GooglePurchaseTemplate { SKU = "android.gem.550" });
        SignIn.NewDataFolder();
        SignIn.StartTitle();
        Assert.Empty(AndroidInAppPurchaseManager.Client.Inventory.Purchases);
    }

    [Fact]
    public void EachMarketAndNationTakesItsModuleAndCurrency()
    {
        Engine.Reset();
        // Each row gives nation, market, expected module, currency and tier-5 price. For example,
        // VNM with ONE gives OblerexPurchase, not OnePurchase, in VND at 110000, while Global with
        // ONE gives OnePurchase.
        var cases = new[]
        {
            (ServiceNations.KOR, MarketPlatform.GOOGLE, typeof(UMGooglePurchase), "KRW", 5900f),
            (ServiceNations.GODLIKE, MarketPlatform.GOOGLE, typeof(UMGooglePurchase), "THB", 170f),
            (ServiceNations.Global, MarketPlatform.EDITOR, typeof(UMGooglePurchase), "USD", 4.99f),
            (ServiceNations.KOR, MarketPlatform.IOS, typeof(UMIosPurchase), "USD_KORIOS", 5500f),
            (ServiceNations.MJ, MarketPlatform.IOS, typeof(UMIosPurchase), "CNY", 30f),
            (ServiceNations.Global, MarketPlatform.ONE, typeof(OnePurchase), "USD", 4.99f),
            (ServiceNations.PG, MarketPlatform.PG, typeof(YcPurchase), "TWD", 150f),
            (ServiceNations.MJ, MarketPlatform.MJ, typeof(MJPurchase), "CNY", 30f),
            (ServiceNations.VNM, MarketPlatform.ONE, typeof(OblerexPurchase), "VND", 110000f),
        };
        foreach (var (nation, market, module, currency, price) in cases)
        {
            CreaturesConfig.serviceNation = nation;
            CreaturesConfig.MarketPlatform = market;
            Assert.IsType(module, GSingleton<PurchaseManager>.instance.CreatePurchaseModule());
            Assert.Equal(currency, CreaturesConfig.marketCurrencyCode);
            Assert.Equal(price, GSingleton<PurchaseManager>.instance.GetMarketCurrencyPrice(5));
        }
    }

    [Fact]
    public void TheVerifyAddressFollowsTheNationTargetAndServerAndANationWithoutOnePostsNothing()
    {
        SignIn.NewDataFolder();
        SignIn.StartServer("{}");
        CreaturesConfig.serviceNation = ServiceNations.KOR;
        CreaturesConfig.MarketPlatform = MarketPlatform.GOOGLE;
        GSingleton<PurchaseManager>.instance.CreatePurchaseModule();
        AndroidInAppPurchaseManager.Client.willPay = true;
        PurchaseManager.lastPurchaseItemNo = 1001;
        // The verify address varies with nation, connect target and server index. KOR on qc with
        // index 1 uses the qc2 script on port 30577, and Global has no address.
        var cases = new[]
        {
            (ServiceNations.KOR, ConnectTarget.develop, 0, "http://203.0.113.10/kor_payment/google_verify-kor_dev.php"),
            (ServiceNations.KOR, ConnectTarget.qc, 1, "http://qc-web.example:30577/kor_payment/google_verify-kor_qc2.php"),
            (ServiceNations.GODLIKE, ConnectTarget.live, 0, "http://logdb1.gl.example/gl_payment/google_verify-gl_live.php"),
            (ServiceNations.Global, ConnectTarget.live, 0, null),
        };
        foreach (var (nation, target, serverIndex, url) in cases)
        {
            CreaturesConfig.serviceNation = nation;
            CreaturesConfig._connectTarget = target;
            AccountInfo.instance._serverIndex = serverIndex;
            AndroidInAppPurchaseManager.Client.Purchase("android.gem.100");
            if (url != null)
                Assert.Equal("android.gem.100", Posted(url)["productId"]);
        }
        SignIn.RunUntil(() => false, 0.3f);
        // After a further 0.3 seconds no post containing global_payment has arrived, so the Global
        // case posted nothing.
        Assert.DoesNotContain(SignIn.server.receivedCommands, c => c.Contains("global_payment"));
    }
}
