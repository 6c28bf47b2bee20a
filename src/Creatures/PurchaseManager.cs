namespace Creatures
{
    /// <summary>
    /// Buys for cash through the store module of the build's market: the module asks the server,
    /// then its store, and the server grants what was paid. The modules read the item bought and
    /// its popup from lastPurchaseItemNo and lastPopupSeq.
    /// </summary>
    public class PurchaseManager
    {
        public static int lastPurchaseItemNo;
        public static int lastPopupSeq;

        private IPurchase _purchase;
        private MarketPlatform _purchaseMarket;
        private ServiceNations _purchaseNation;

        /// <summary>
        /// Makes the store module of CreaturesConfig's market, and of its nation for Vietnam's
        /// wallet, starting what the module needs before its store answers. A market with no
        /// module of its own (the editor's) buys in Google Play, as the Android build does. A later
        /// start of the title keeps the module made for the same market and nation, since a module
        /// subscribes to its store's events when it is made.
        /// </summary>
        public IPurchase CreatePurchaseModule()
        {
            if (_purchase != null && _purchaseMarket == CreaturesConfig.MarketPlatform && _purchaseNation == CreaturesConfig.serviceNation)
                return _purchase;
            _purchaseMarket = CreaturesConfig.MarketPlatform;
            _purchaseNation = CreaturesConfig.serviceNation;

            if (CreaturesConfig.serviceNation == ServiceNations.VNM)
                return _purchase = new OblerexPurchase();

            switch (CreaturesConfig.MarketPlatform)
            {
                case MarketPlatform.IOS:
                    UMIosPurchase.SetProductItems();
                    return _purchase = new UMIosPurchase();
                case MarketPlatform.ONE:
                    OneStoreIapManager.GetInstance.init(CreaturesConfig._connectTarget != ConnectTarget.live);
                    return _purchase = new OnePurchase();
                case MarketPlatform.PG:
                    return _purchase = new YcPurchase();
                case MarketPlatform.MJ:
                    return _purchase = new MJPurchase();
                default:
                    return _purchase = new UMGooglePurchase();
            }
        }

        /// <summary>
        /// Buys the shop item; popupSeq is the package popup's item it was offered in (0 for the
        /// shop) and eventId the sale event's (0 for none).
        /// </summary>
        public void PurchaseGood(int shopTableId, int popupSeq, int eventId)
        {
            lastPurchaseItemNo = shopTableId;
            lastPopupSeq = popupSeq;
            _purchase.PurchaseGood(TableShop.GetStoreTableId(shopTableId), eventId);
        }

        /// <summary>
        /// The price tier's price in the market's currency, which the module has set.
        /// </summary>
        public float GetMarketCurrencyPrice(int tierId)
        {
            switch (CreaturesConfig.marketCurrencyCode)
            {
                case "KRW": return TableTierPrice.GetCurrencyKRW(tierId);
                case "USD_KORIOS": return TableTierPrice.GetCurrencyKORIOS(tierId);
                case "THB": return TableTierPrice.GetCurrencyTHB(tierId);
                case "TWD": return TableTierPrice.GetCurrencyTWD(tierId);
                case "VND": return TableTierPrice.GetCurrencyVND(tierId);
                case "CNY": return TableTierPrice.GetCurrencyCNY(tierId);
                default: return TableTierPrice.GetCurrencyUSD(tierId);
            }
        }
    }
}
