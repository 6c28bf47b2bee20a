using UnityEngine;

namespace Creatures
{
    public class SchemeController : MonoBehaviour
    {
        public static string CurrentUrl
        {
            get
            {
                return PlayerPrefs.GetString("scheme_creatures_link");
            }
        }

        public static string CouponNumber
        {
            get
            {
                // Reads PlayerPrefs twice; a missing key returns an empty string, which yields
                // null here.
                if(!string.IsNullOrEmpty(CurrentUrl) && CurrentUrl.StartsWith ("creatureslink://"))
                {
                    return CurrentUrl.Replace("creatureslink://", string.Empty);
                }

                return null;
            }
        }

        public static void CleanUrl()
        {
            PlayerPrefs.DeleteKey("scheme_creatures_link");
        }

        public void OnOpenWithUrl()
        {
            string couponNo = CouponNumber;

            if (couponNo == null)
                return;

            // If the network is not ready the stored link is kept, so a later call can still
            // redeem it.
            if (NetSingleton<GameNetHandler_Clone>.instance._isInitialize == false)
                return;

            if (NetSingleton<GameNetHandler_Clone>.instance.netClient.connection_state != NorreNor.ConnectionState.kConnected)
                return; 

            creatures.Request request = new creatures.Request
            {
                coupon_code = couponNo
            };

            NetSingleton<GameNetHandler_Clone>.instance.Send(creatures.C2S_Command.COUPON_CHECK, request, ResponseCouponCheck);

            // Cleared right after sending, before the response, so the same link is not sent
            // twice.
            CleanUrl();
        }

        private void ResponseCouponCheck(creatures.Response msg)
        {
            creatures.Request request = new creatures.Request();

            // Sent regardless of the coupon result, so the menu badges refresh either way.
            request.serial = 1;

            NetSingleton<GameNetHandler_Clone>.instance.Send(creatures.C2S_Command.GET_NEW_MARK_LIST, request, ResponseNewMark, false);
        }

        public void ResponseNewMark(creatures.Response msg)
        {
            GSingleton<StorageUser>.instance.SetNewMarkInfo(msg);

            // The badge data is stored even when the main view is not open; the view is refreshed
            // only if it exists.
            if (ContentsViewBase.GetView(ViewNo.MainUIView) != null)
            {
                ((MainUIView)ContentsViewBase.GetView(ViewNo.MainUIView)).RefreshMenuBox();
            }
        }
    }
}
