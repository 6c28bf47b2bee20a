/*
 * Provides a cached friend-list source and a Facebook-backed provider that collects the user's
 * friend ids and reports them to the game server. The Facebook flow is a chain of callbacks. It
 * runs an account-platform login, a FACEBOOK_LOGIN request, paged Graph API friend queries, a
 * second FACEBOOK_LOGIN request carrying the collected ids, and finally the caller's update
 * callback. _friendIdList and _nextOffset carry state between these steps, so one provider runs
 * one flow at a time. A positive remain_time in either server reply stops the chain with a popup
 * showing the wait as hh:mm:ss.
 */
using System;
using System.Collections.Generic;
using Facebook;
using creatures;

namespace Creatures {
public static class FriendListData {    

    /// <summary>
    /// Cached once a provider is created; while it is null, each call runs the selection again.
    /// </summary>
    private static FriendListProvider _currentFriendListProvider;
    public static FriendListProvider GetFriendListProvider() {
        if ( _currentFriendListProvider != null ) {
            return _currentFriendListProvider;
        }

        // The option is fixed to GUILD_FRIEND_TYPE, which falls into the default branch. No
        // provider is created, so callers receive null.
        FriendListType kOption = FriendListType.GUILD_FRIEND_TYPE;

        switch ( kOption ) {
            case FriendListType.FACEBOOK_FRIEND_TYPE:
                _currentFriendListProvider = new FacebookFriendListProvider();
                break;
            case FriendListType.GUILD_FRIEND_TYPE:
            default:
                break;
        }

        return _currentFriendListProvider;
    }
}

public abstract class FriendListProvider {
    /// <summary>
    /// Page size for friend queries: page n asks for items starting at offset 25 times n.
    /// </summary>
    protected readonly int DEFAULT_FRIENDS_PAGE_SIZE = 25;

    /// <summary>
    /// Ids collected across pages. The Facebook provider clears it when a collection starts at page
    /// 0.
    /// </summary>
    protected List<ulong> _friendIdList = new List<ulong>();

    protected FriendListProvider() {

    }

    public abstract bool IsLinkedState();

    public abstract void LoginForFriendList(VoidCallback updateFuncForFriendList);
}

public class FacebookFriendListProvider : FriendListProvider {

    /// <summary>
    /// Zero-based page number to request next. A negative value passed to RequestFacebookFriends
    /// ends paging.
    /// </summary>
    private int _nextOffset;

    private VoidCallback _updateFriendListFunc;


    public FacebookFriendListProvider() {

    }

    /// <summary>
    /// Counts as linked when AccountInfo holds a non-empty facebookIdForFriendList.
    /// </summary>
    public override bool IsLinkedState() {
        return  String.IsNullOrEmpty(GSingleton<AccountInfo>.instance.facebookIdForFriendList) ? false : true;
    }    

    /// <summary>
    /// Returns silently when no Facebook account platform is available. Otherwise it blocks input
    /// with the wait collider and keeps the callback for the end of the chain.
    /// </summary>
    public override void LoginForFriendList(VoidCallback updateFuncForFriendList) {
        AccountPlatform accountPlatform = AccountManager.GetAccountPlatform(Request.SnsType.FACEBOOK);
        if ( accountPlatform == null ) { return; }

        WaitCollider.Open(AccountManager.ACCOUNT_PROC_COLLIDER_KEY);
        _updateFriendListFunc = updateFuncForFriendList;
        accountPlatform.PlatformLoginForFriendList(DoLoginSucceedForFriendList);
    }

    /// <summary>
    /// Stops when the platform login left no Facebook id. A non-numeric id makes Convert.ToUInt64
    /// throw FormatException.
    /// </summary>
    private void DoLoginSucceedForFriendList() {
        if ( String.IsNullOrEmpty(GSingleton<AccountInfo>.instance.facebookIdForFriendList) ) { return; }

        Request req = new Request();
        req.facebook_id = Convert.ToUInt64(GSingleton<AccountInfo>.instance.facebookIdForFriendList);
        NetSingleton<GameNetHandler_Clone>.instance.Send(C2S_Command.FACEBOOK_LOGIN, req, ResponseFBFriendLogin, true, NorreNor.EncryptionMode.kNone);
    }

    private void ResponseFBFriendLogin(creatures.Response msg) {
        // A positive remain_time means the server refused for now. The seconds are shown as
        // hh:mm:ss, so 3725 becomes 01:02:05.
        if ( 0 < msg.remain_time ) {
            string text = Localization.Get("Cont_FailConnectFacebookFriend");

            TimeSpan remainTime = new TimeSpan(0, 0, (int)msg.remain_time);
            text = Util.Text.StringFormat(new string[] { text, "\n", remainTime.Hours.ToString("00"), ":", remainTime.Minutes.ToString("00"), ":", remainTime.Seconds.ToString("00") });
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup("Title_FailConnectFacebookFriend", text, false); 
            return;
        }

        // Saves the account, then starts a new friend collection from page 0.
        GSingleton<AccountInfo>.instance.WriteUserAccount();

        _nextOffset = 0;
        RequestFacebookFriends(_nextOffset);
    }

    /// <summary>
    /// Page 0 clears earlier results so a repeated flow starts empty. The next page number is
    /// stored before the asynchronous call so that ResultFriends can continue from it. For example,
    /// offset 2 requests limit 25 at offset 50 and sets _nextOffset to 3.
    /// </summary>
    private void RequestFacebookFriends(int offset) {
        if ( offset < 0 ) {
            WaitCollider.Close(AccountManager.ACCOUNT_PROC_COLLIDER_KEY);
            return;
        }

        // Request
        if ( offset == 0 ) {
            _friendIdList.Clear();
        }
        _nextOffset = offset + 1;
        FB.API("/me/friends?fields=id,name&limit=" + DEFAULT_FRIENDS_PAGE_SIZE + "&offset=" + (DEFAULT_FRIENDS_PAGE_SIZE * offset), HttpMethod.GET, ResultFriends, null);
    }

    private void ResultFriends(FBResult result) {
        // An error ends the chain: the collider closes and the message is shown. Neither the
        // server upload nor the update callback runs.
        if ( !string.IsNullOrEmpty(result.Error) ) {
            WaitCollider.Close(AccountManager.ACCOUNT_PROC_COLLIDER_KEY);
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup("!", result.Error, false);            
            return;
        }

        ulong friendId = 0;

        Dictionary<string, object> authResponse = MJson.Deserialize(result.Text) as Dictionary<string, object>;
        List<object> dataList = (List<object>)authResponse["data"];
        for ( int i = 0; i < dataList.Count; ++i ) {
            Dictionary<string, object> data = (Dictionary<string, object>)dataList[i];

            // Ids that do not parse as unsigned 64-bit numbers are skipped.
            if ( UInt64.TryParse((string)data["id"], out friendId) ) {
                _friendIdList.Add(friendId);
            }
        }

        Dictionary<string, object> paging = (Dictionary<string, object>)authResponse["paging"];
        // A next link means more pages remain; otherwise the collected list is sent.
        if ( paging.ContainsKey("next") ) {
            RequestFacebookFriends(_nextOffset);

        } else {
            SendFacebookFriendList();
        }
    }

    private void SendFacebookFriendList() {
        // An empty friend list skips the server round trip and calls the update callback directly.
        if ( _friendIdList.Count > 0 ) {
            Request req = new Request();
            req.facebook_ids = new List<ulong>();
            req.facebook_id = Convert.ToUInt64(GSingleton<AccountInfo>.instance.facebookIdForFriendList);

            for ( int i = 0; i < _friendIdList.Count; ++i ) {
                req.facebook_ids.Add(_friendIdList[i]);
            }

            NetSingleton<GameNetHandler_Clone>.instance.Send(C2S_Command.FACEBOOK_LOGIN, req, RecvFacebookFriendList, true, NorreNor.EncryptionMode.kNone);
        } else {
            if ( _updateFriendListFunc != null ) {
                _updateFriendListFunc();
            }
        }
    }

    /// <summary>
    /// Handles remain_time the same way as the login reply; on success, the update callback runs.
    /// </summary>
    private void RecvFacebookFriendList(creatures.Response msg) {
        if ( 0 < msg.remain_time ) {
            string text = Localization.Get("Cont_FailConnectFacebookFriend");

            TimeSpan remainTime = new TimeSpan(0, 0, (int)msg.remain_time);
            text = Util.Text.StringFormat(new string[] { text, "\n", remainTime.Hours.ToString("00"), ":", remainTime.Minutes.ToString("00"), ":", remainTime.Seconds.ToString("00") });
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup("Title_FailConnectFacebookFriend", text, false);
            return;
        }

        if ( _updateFriendListFunc != null ) {
            _updateFriendListFunc();
        }
    }
}
}
