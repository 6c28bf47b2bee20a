/*
 * Signs in through the Godlike login UI and maps its result onto AccountManager's succeed, cancel
 * or fail calls; connect and friend-list requests do nothing. Logout sets a flag stored in
 * PlayerPrefs so that it survives a restart.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
    public class GodlikeAccount : AccountPlatform
    {
        public GodlikeAccount()
        {
        }

        /// <summary>
        /// 다음 실행시 다시 로그인 해야하는지 여부
        /// </summary>
        public static bool IsCleanRequired
        {
            get
            {
                // Stored as an int under GodlikeAccount_IsCleanRequired. Any nonzero value reads
                // true, and a missing key defaults to 0, which reads false.
                return PlayerPrefs.GetInt("GodlikeAccount_IsCleanRequired", 0) != 0;
            }
            set
            {
                if (value)
                    PlayerPrefs.SetInt("GodlikeAccount_IsCleanRequired", 1);
                else
                    PlayerPrefs.SetInt("GodlikeAccount_IsCleanRequired", 0);
            }
        }

        public override void PlatformConnect()
        {
        }

        public override void PlatformLogIn()
        {
            GodlikeLoginUI.Instance.StartLogin(OnReceiveLoginResult);
        }

        private void OnReceiveLoginResult(GodlikeLoginInfo loginInfo)
        {
            if (loginInfo.IsSuccess)
            {
                // The account id's string form becomes the game-side id and the Godlike username
                // becomes the account name; for example, AccountId 42 is stored as "42".
                string usernameForGame = loginInfo.AccountId.ToString();
                GSingleton<AccountInfo>.instance.SetUserAccount(loginInfo.Username, usernameForGame, creatures.Request.SnsType.GOD);
                AccountManager.LoginSucceed();
            }
            else
            {
                // 로그인 실패
                if (!loginInfo.IsAccountAvailiable) 
                {
                    // 계정 정지
                    AccountManager.LoginCanceled();
                }
                else if (loginInfo.TokenState == GodlikeLoginTokenState.Expired)
                {
                    // 인증 토큰 만료. (이전에 기기 등록한 적이 있음)
                    GodlikeLoginUI.Instance.ClearState();
                    // The expired-token branch and the catch-all branch behave the same: both
                    // clear the login UI state and report "Fail". Only an unavailable account is
                    // reported as a cancel.
                    AccountManager.LoginFailed("Fail");
                }
                else
                {
                    // 기타 실패
                    GodlikeLoginUI.Instance.ClearState();
                    AccountManager.LoginFailed("Fail");
                }
            }
        }

        public override void PlatformLoginForFriendList(VoidCallback callbackFunc)
        {
        }

        public override void PlatformLogOut()
        {
            IsCleanRequired = true;
            AccountManager.GameLogOut();
        }
    }
}
