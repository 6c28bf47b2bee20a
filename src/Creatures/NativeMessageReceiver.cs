using creatures;
using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Kept from the game's start under its own name, it takes the messages the publishers' and
    /// Naver's native code send the game by name, and hands each to its handler.
    /// </summary>
    public class NativeMessageReceiver : MonoBehaviour
    {
        void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        void YcLoginSuccessed(string arg)
        {
            YcAccount.YcLoginSuccessed(arg);
        }

        void YcLoginFailed(string arg)
        {
            YcAccount.YcLoginFailed(arg);
        }

        void YcLoginCancel(string arg)
        {
            YcAccount.YcLoginCancel(arg);
        }

        void MJLoginSuccessed(string arg)
        {
            MJAccount.MJLoginSuccessed(arg);
        }

        void MJLoginFailed(string arg)
        {
            MJAccount.MJLoginFailed(arg);
        }

        void MJLoginCancel(string arg)
        {
            MJAccount.MJLoginCancel(arg);
        }

        void OblerexLoginSuccessed(string arg)
        {
            OblerexAccount.OblerexLoginSuccessed(arg);
        }

        void OblerexLoginFailed(string arg)
        {
            OblerexAccount.OblerexLoginFailed(arg);
        }

        /// <summary>
        /// The invitable friends, for the open friend list.
        /// </summary>
        void OnFriendsCallBack(string msg)
        {
            FacebookFriendListPopup popup = FindObjectOfType<FacebookFriendListPopup>();
            if (popup != null)
                popup.OnFriendsCallBack(msg);
        }

        /// <summary>
        /// Naver's user ({"id", "email"}) becomes the account, and the sign-in (or the link it was
        /// armed for) goes on.
        /// </summary>
        void NaverLoginSuccessed(string arg)
        {
            Dictionary<string, object> user = MJson.Deserialize(arg) as Dictionary<string, object>;
            GSingleton<AccountInfo>.instance.SetUserAccount((string)user["email"], (string)user["id"], Request.SnsType.NAVER);
            AccountManager.LoginSucceed();
        }

        void NaverLoginFailed(string arg)
        {
            AccountManager.LoginFailed(arg);
        }

        void NaverLoginCancel(string arg)
        {
            AccountManager.LoginCanceled();
        }
    }
}
