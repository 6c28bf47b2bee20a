using UnityEngine;
using creatures;

namespace Creatures
{
    #if UNITY_ANDROID
    public class GooglePlayStoreAccount : AccountPlatform
    {
        public GooglePlayStoreAccount()
        {
        }

        public override void PlatformLogIn()
        {
            LoginInit();
        }

        public override void PlatformLogOut()
        {
            GoogleLoginManager.instance.Logout();
            AccountManager.GameLogOut();
        }

        public override void PlatformConnect()
        {
        }

        #region "GPGS"
        public void LoginInit()
        {
            GoogleLoginManager.instance.Login();
        }
        #endregion

        public override void PlatformLoginForFriendList(VoidCallback callbackFunc)
        {
        }
    }
    #endif
}
