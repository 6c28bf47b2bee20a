/*
 * Signs a player in through the Facebook SDK and reports the result to AccountManager in one of
 * three ways: as the game's account, as a friend-list id only, or as a connect that links a
 * Facebook id to the current server account. Every entry point goes through FacebookInitLogin,
 * which initializes the SDK if needed, logs in and queries /me for email and id. ResultContact
 * stores those values and calls AccountManager.LoginSucceed. The _loginForFriendList flag, set
 * before each login starts, decides where ResultContact writes the id. After a connect, the
 * server's SNS_LOGIN reply decides whether local game data is wiped and the game restarted.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Creatures
{
    public class FacebookAccount : AccountPlatform
    {
        /// <summary>
        /// Set by each login entry point before the SDK flow starts and read only in ResultContact.
        /// True stores the Facebook id only as facebookIdForFriendList; false writes it as the user
        /// account.
        /// </summary>
        private bool _loginForFriendList;

        public FacebookAccount()
        {
        }

        public override void PlatformLogIn()
        {
            // Reset so that a flag left true by an earlier friend-list request doesn't divert this
            // login's id away from the user account.
            _loginForFriendList = false;
            FacebookInitLogin();
        }

        public override void PlatformLogOut()
        {
            // With no SDK session there is nothing to end, and the game-level logout below is
            // skipped too.
            if (!FB.IsLoggedIn)
                return;

            FB.Logout();
            AccountManager.GameLogOut();
        }

        public override void PlatformConnect()
        {
            // An existing Facebook session returns at once, so no SNS_LOGIN link request is sent.
            if (FB.IsLoggedIn)
                return;

            // Old handlers are cleared first so that success ends in FacebookConnectComplete,
            // which sends the link request, rather than in a handler left by an earlier login.
            AccountManager.ClearLoginCallbacks();
            AccountManager.CallbackLoginSucceed = new VoidCallback(FacebookConnectComplete);
            _loginForFriendList = false;
            FacebookInitLogin();
        }

        public override void PlatformLoginForFriendList(VoidCallback doLoginSuccessedForFriendList)
        {
            if (FB.IsLoggedIn)
            {
                // With a live session the stored SNS id is reused as the friend-list id without a
                // new /me query. This path finishes without an SDK round trip, so it closes the
                // account-process wait collider itself before running the callback.
                GSingleton<AccountInfo>.instance.facebookIdForFriendList = GSingleton<AccountInfo>.instance.mySnsID;

                WaitCollider.Close(AccountManager.ACCOUNT_PROC_COLLIDER_KEY);

                // The callback may be null; the friend-list id is stored either way.
                if (doLoginSuccessedForFriendList != null)
                    doLoginSuccessedForFriendList();
            }
            else
            {
                AccountManager.ClearLoginCallbacks();
                // The caller's callback becomes the success handler, and the flag makes
                // ResultContact store only the friend-list id.
                AccountManager.CallbackLoginSucceed = doLoginSuccessedForFriendList;
                _loginForFriendList = true;
                FacebookInitLogin();
            }
        }

        #region "Facebook SDK"
        /// <summary>
        /// Initializes the SDK if needed and records an app activation in both cases; unlike
        /// FacebookInitLogin it starts no login.
        /// </summary>
        public void FaceBookInit()
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                FB.Init(() =>
                {
                    FB.ActivateApp();
                }, FacebookOnHideUnity);
            }
        }

        /// <summary>
        /// Shared start of every login path. If the SDK isn't initialized yet, the login continues
        /// in FacebookInitLoginCallback once FB.Init completes; otherwise it proceeds at once.
        /// </summary>
        public void FacebookInitLogin()
        {
            if (!FB.IsInitialized)
            {
                FB.Init(FacebookInitLoginCallback, FacebookOnHideUnity);
            }
            else
            {
                FB.ActivateApp();
                this.FacebookLogin();
            }
        }

        private void FacebookInitLoginCallback()
        {
            // IsInitialized is checked again after Init's callback. If it is still false, the
            // login fails with "Facebook Not Initialize".
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
                this.FacebookLogin();
            }
            else
            {
                AccountManager.LoginFailed("Facebook Not Initialize");
            }
        }

        private void FacebookLogin()
        {
            // An existing session skips the login dialog and goes straight to the /me query.
            // Otherwise FB.Login asks for public_profile and email and continues in
            // FacebookAuthCallback.
            if (FB.IsLoggedIn)
            {
                FB.API("/me?fields=email", Facebook.HttpMethod.GET, this.ResultContact);
            }
            else
            {
                FB.Login("public_profile,email", FacebookAuthCallback);
            }
        }

        private void FacebookAuthCallback(FBResult result)
        {
            // An SDK error fails the login. No error but still no session after the dialog is
            // reported as a cancel.
            if (!string.IsNullOrEmpty(result.Error))
            {
                AccountManager.LoginFailed(result.Error);
            }
            else
            {
                if (FB.IsLoggedIn)
                {
                    FB.API("/me?fields=email", Facebook.HttpMethod.GET, ResultContact);
                }
                else
                {
                    AccountManager.LoginCanceled();
                }
            }
        }

        private void ResultContact(FBResult result)
        {
            if (!string.IsNullOrEmpty(result.Error))
            {
                AccountManager.LoginFailed(result.Error);
                return;
            }
            // result.Text is json String
            Dictionary<string, object> dic = MJson.Deserialize(result.Text) as Dictionary<string, object>;
            // Each field stays empty when its key is absent. For example, a reply {"id":"123"}
            // gives email "" and id "123".
            string email = string.Empty;
            if (dic.ContainsKey("email"))
            {
                email = (string)dic["email"];
            }
            string id = string.Empty;
            if (dic.ContainsKey("id"))
            {
                id = (string)dic["id"];
            }
            if (_loginForFriendList)
            {
                GSingleton<AccountInfo>.instance.facebookIdForFriendList = id;
            }
            else
            {
                // GODLIKE names the account "FB_" plus the id, so id 123 becomes FB_123; other
                // nations use the email as the name, which may be empty.
                if (CreaturesConfig.serviceNation == ServiceNations.GODLIKE)
                {
                    GSingleton<AccountInfo>.instance.SetUserAccount("FB_" + id, id, creatures.Request.SnsType.FACEBOOK);
                }
                else
                {
                    GSingleton<AccountInfo>.instance.SetUserAccount(email, id, creatures.Request.SnsType.FACEBOOK);
                }
            }
            // Success is reported on both branches, including when email and id are both empty.
            AccountManager.LoginSucceed();
        }

        /// <summary>
        /// The SDK calls this when Unity is hidden or shown, and only the hidden case acts. It
        /// re-activates the app, or initializes the SDK and passes itself again as the hide
        /// handler.
        /// </summary>
        private void FacebookOnHideUnity(bool isGameShown)
        {
            if (isGameShown)
            {
            }
            else
            {
                if (FB.IsInitialized)
                    FB.ActivateApp();
                else
                    FB.Init(() =>
                    {
                        FB.ActivateApp();
                    }, FacebookOnHideUnity);
            }
        }

        #endregion

        /// <summary>
        /// Success handler set by PlatformConnect. It sends the stored SNS id to the server as an
        /// SNS_LOGIN request, and the reply goes to CallbackFacebookConnectComplete.
        /// </summary>
        private void FacebookConnectComplete()
        {
            creatures.Request msg = new creatures.Request();
            msg.sns_id = GSingleton<AccountInfo>.instance.mySnsID;
            msg.sns_type = creatures.Request.SnsType.FACEBOOK;
            NetSingleton<GameNetHandler_Clone>.instance.Send(creatures.C2S_Command.SNS_LOGIN, msg, CallbackFacebookConnectComplete, true);
        }

        private void CallbackFacebookConnectComplete(creatures.Response msg)
        {
            // Codes 171 and 169 open the Title_LinkDuplication popup, where confirm goes to
            // StartToFacebookID and cancel goes to CancelFacebookID. Any other non-zero code does
            // nothing here.
            if (msg.error_code == 171 || msg.error_code == 169)
            {
                GlobalSystemPopup.OpenPopup(true);
                GlobalSystemPopup.SetPopup("Title_LinkDuplication", "Cont_LinkDuplication", true);
                GlobalSystemPopup.SetConfirmationFunc(StartToFacebookID);
                GlobalSystemPopup.SetCancelFunc(CancelFacebookID);
            }
            else if (msg.error_code == 0)
            {
                // Email and id are read before DeleteAccountInfo below clears them. They are then
                // written back as a Facebook account so that the restarted game logs in with it.
                string email = GSingleton<AccountInfo>.instance.email;
                string mySnsID = GSingleton<AccountInfo>.instance.mySnsID;

                GAMEDATA_FILE.DeleteAllGameData();
                GSingleton<StorageUser>.instance.SetGuildData(null);
                GSingleton<AccountInfo>.instance.DeleteAccountInfo();
                StorageScenario.DeleteTutorialInfo();
                ChatData.RemoveFile();

                GSingleton<AccountInfo>.instance.WriteUserAccount(email, mySnsID, creatures.Request.SnsType.FACEBOOK);

                LoginManager.isAccountLogined = true;

                NetSingleton<GameNetHandler_Clone>.instance.ReStartGame();
            }
        }

        /// <summary>
        /// Confirm path of the duplicate popup. It switches to the Facebook account like the
        /// zero-code path, but skips the guild, account-info, tutorial and chat deletions.
        /// </summary>
        private void StartToFacebookID()
        {
            string email = GSingleton<AccountInfo>.instance.email;
            string mySnsID = GSingleton<AccountInfo>.instance.mySnsID;

            GAMEDATA_FILE.DeleteAllGameData();
            GSingleton<AccountInfo>.instance.WriteUserAccount(email, mySnsID, creatures.Request.SnsType.FACEBOOK);

            LoginManager.isAccountLogined = true;

            NetSingleton<GameNetHandler_Clone>.instance.ReStartGame();
        }

        private void CancelFacebookID()
        {
            // Cancel path: falls back to a guest account named "null" with a freshly generated
            // device id, then ends the Facebook session.
            GSingleton<AccountInfo>.instance.SetUserAccount("null", GSingleton<AccountInfo>.instance.GenerateDeviceID(), creatures.Request.SnsType.GUEST);
            FB.Logout();
        }

        #region AF2.0 Event

        public void FacebookLogPurchase(int shopTableId)
        {
            // Editor runs log nothing.
            if (Application.isEditor)
                return;

            // Currency stays "order" unless the nation is KOR, where GOOGLE and ONE report KRW and
            // IOS reports USD.
            string currency = "order";

            if (CreaturesConfig.serviceNation == ServiceNations.KOR)
            {
                switch (CreaturesConfig.MarketPlatform)
                {
                    case MarketPlatform.GOOGLE:
                        currency = "KRW";
                        break;
                    case MarketPlatform.ONE:
                        currency = "KRW";
                        break;
                    case MarketPlatform.IOS:
                        currency = "USD";
                        break;
                }
            }

            string Name = TableShop.GetProductName(shopTableId);
            int storeTableId = TableShop.GetStoreTableId(shopTableId);
            float price = 0.0f;

            string priceTier = TableStoreInfo.GetPriceTier(storeTableId);
            string[] separotor = { "Tier" };
            // A tier string such as "Tier5" splits on "Tier" into ["5"], giving tier 5 for the
            // market price lookup. An empty tier string yields no entries, so the price stays 0.
            string[] arrPrice = priceTier.Split(separotor, System.StringSplitOptions.RemoveEmptyEntries);

            if (arrPrice.Length > 0)
            {
                int tier = System.Convert.ToInt32(arrPrice[0]);
                price = GSingleton<PurchaseManager>.instance.GetMarketCurrencyPrice(tier);
            }

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The product name is sent under the mygame_packagename parameter alongside price and
            // currency.
            parameters["mygame_packagename"] = Name;

            FB.AppEvents.LogPurchase(price, currency, parameters);
        }

        #endregion
    }
}
