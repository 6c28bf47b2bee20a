using System;
using System.Collections.Generic;
using creatures;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The package popups the game server offers, and the local push notifications the game
    /// reserves on the device.
    /// </summary>
    public class ServiceModule
    {
        public class PackagePopup
        {
            public int popupId;
            public string url;
            public int popupType;
            public int firstPeriod;
            public int secondPeriod;
            public long lastPurchasedTime;
            public List<PackagePopupReward> packageList;
        }

        public class PackagePopupReward
        {
            public int seq;
            public int shopIndex;
            public List<Response.EventReward> rewardList;
        }

        public const int LOCAL_PUSH_ID_RETENTION_24H = 1001;
        public const int LOCAL_PUSH_ID_RETENTION_7DAY = 1002;

        private static Dictionary<int, DateTime> _reservedNotifications = new Dictionary<int, DateTime>();

        private List<PackagePopup> _packagePopupMainOpenList = new List<PackagePopup>();
        private List<PackagePopup> _packagePopupShopOpenList = new List<PackagePopup>();
        private List<PackagePopup> _packagePopupFailOpenList = new List<PackagePopup>();

        /// <summary>
        /// Popups shown on the main screen (type 1), in the shop (type 2) and after a failed
        /// battle (type 3).
        /// </summary>
        public List<PackagePopup> packagePopupMainOpenList { get { return _packagePopupMainOpenList; } }
        public List<PackagePopup> packagePopupShopOpenList { get { return _packagePopupShopOpenList; } }
        public List<PackagePopup> packagePopupFailOpenList { get { return _packagePopupFailOpenList; } }

        /// <summary>
        /// The notifications handed to the device, by id, with the time each shows.
        /// </summary>
        public static Dictionary<int, DateTime> reservedNotifications { get { return _reservedNotifications; } }

        /// <summary>
        /// Reminds the player a day after this start.
        /// </summary>
        public static void AddLocalPushRetention24h()
        {
            GSingleton<UserSaveGameData>.instance.localPushId24h = ReserveNotification(LOCAL_PUSH_ID_RETENTION_24H, TimeSpan.FromHours(24));
        }

        /// <summary>
        /// Reminds the player a week after this start.
        /// </summary>
        public static void AddLocalPushRetention7day()
        {
            GSingleton<UserSaveGameData>.instance.localPushId7Day = ReserveNotification(LOCAL_PUSH_ID_RETENTION_7DAY, TimeSpan.FromDays(7));
        }

        /// <summary>
        /// The store item's product id in the store of this device: the App Store's on iOS, Google Play's otherwise.
        /// </summary>
        public static string GetProductID(int storeTableId)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                return TableStoreInfo.GetProductIdForIOS(storeTableId);
            return TableStoreInfo.GetProductIdForAndroid(storeTableId);
        }

        public static void CancelReservedNotification(int notificationId)
        {
            _reservedNotifications.Remove(notificationId);
        }

        /// <summary>
        /// A new reservation replaces the earlier one of the same id.
        /// </summary>
        static int ReserveNotification(int notificationId, TimeSpan after)
        {
            _reservedNotifications[notificationId] = DateTime.Now + after;
            return notificationId;
        }
    }
}
