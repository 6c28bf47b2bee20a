/*
 * Links the current game account to a Naver login. PlatformConnect replaces the login callbacks
 * with NaverConnectComplete and starts the Naver login. When that login succeeds, the stored SNS
 * id is sent to the game server as a NAVER SNS_LOGIN, and CallbackNaverConnectComplete handles the
 * answer. PlatformLogIn starts the same Naver login without registering that callback.
 */
namespace Creatures
{
    using creatures;
    using System.Runtime.CompilerServices;

    public class NaverAccount : AccountPlatform
    {
        public void LoginInit()
        {
            GLinkNaverId.sharedInstance().login();
        }

        private void NaverConnectComplete()
        {
            Request request = new Request {
                sns_id = GSingleton<AccountInfo>.instance.mySnsID,
                sns_type = Request.SnsType.NAVER
            };
            NetSingleton<GameNetHandler_Clone>.instance.Send(C2S_Command.SNS_LOGIN, request, new ResponseDelegate(this.CallbackNaverConnectComplete), true, NorreNor.EncryptionMode.kNone);
        }

        public override void PlatformConnect()
        {
            AccountManager.ClearLoginCallbacks();
            AccountManager.CallbackLoginSucceed = new VoidCallback(this.NaverConnectComplete);
            GLinkNaverId.sharedInstance().login();
        }

        public override void PlatformLoginForFriendList(VoidCallback callbackFunc)
        {
        }

        public override void PlatformLogIn()
        {
            this.LoginInit();
        }

        public override void PlatformLogOut()
        {
            GLinkNaverId.sharedInstance().logout();
            AccountManager.GameLogOut();
        }

        private void CallbackNaverConnectComplete(Response msg)
        {
            // These two codes show the already-linked popup and change nothing. Success wipes
            // local data and restarts the game as a NAVER account; any other error changes nothing.
            if ((msg.error_code == 171) || (msg.error_code == 169))
            {
                GlobalSystemPopup.OpenPopup(true);
                GlobalSystemPopup.SetPopup("!", "kExistSnsAccount", false);
            }
            else if (msg.error_code == 0)
            {
                // The email and SNS id are read before DeleteAllGameData so that they can be
                // written back after the wipe, now with the NAVER type.
                string email = GSingleton<AccountInfo>.instance.email;
                string mySnsID = GSingleton<AccountInfo>.instance.mySnsID;
                GAMEDATA_FILE.DeleteAllGameData();
                GSingleton<AccountInfo>.instance.WriteUserAccount(email, mySnsID, Request.SnsType.NAVER);
                LoginManager.isAccountLogined = true;
                NetSingleton<GameNetHandler_Clone>.instance.ReStartGame();
            }
        }
    }
}
