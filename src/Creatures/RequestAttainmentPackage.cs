using UnityEngine;
using creatures;

namespace Creatures
{
    public class RequestAttainmentPackage : RequestGameInfo
    {
        public RequestAttainmentPackage(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_ACHIEVE_PACKAGE, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        public override void CallbackFunc(Response msg)
        {
            GSingleton<StorageUser>.instance.rankupPackageDataList.Clear();
            GSingleton<StorageUser>.instance.adventurePackageDataList.Clear();

            for (int i = 0; i < msg.buy_package_info.Count; i ++)
            {
                if (msg.buy_package_info[i].package_type == 1)
                {
                    GSingleton<StorageUser>.instance.rankupPackageDataList.Add(msg.buy_package_info[i]);

                }
                else if (msg.buy_package_info[i].package_type == 2)
                {
                    GSingleton<StorageUser>.instance.adventurePackageDataList.Add(msg.buy_package_info[i]);
                }
            }

#if UNITY_ANDROID
            // 메인점검화면 이슈 수정
            if (UnityEngine.Application.isEditor == false)
            {
                if (CreaturesConfig.MarketPlatform == MarketPlatform.PG || CreaturesConfig.MarketPlatform == MarketPlatform.MJ)
                {
                    LoginBoxSDK.instance.UserLogin();
                }
            }
#endif
        }
    }
}
