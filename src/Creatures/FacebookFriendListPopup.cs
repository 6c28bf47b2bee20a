/*
 * Lists the player's Facebook friends who can be invited, lets the player toggle them, and sends
 * invites with a reward report. Opening the popup clears the selection and asks the game server
 * for the invite count. Its reply fetches friends through YcAccount.YcFBFrendList for the PG
 * service nation, or otherwise through a Graph API call answered by FriendsCallback, while
 * OnFriendsCallBack parses the same JSON shape from a raw string. The send button opens a Facebook
 * app request for the selected IDs. The recipients it reports go to the game server, whose reply
 * shows the reward, updates gold and gem, and reloads the list once the message is closed.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook;
using creatures;

namespace Creatures
{
    public class FacebookFriendListPopup : ListPopupBase
    {
        /// <summary>
        /// Facebook IDs picked through SelectFriend; the list is emptied each time the friends are
        /// fetched again.
        /// </summary>
        public List<string> _selectFriendList = new List<string>();
        private UILabel _inviteValue;
        private UISprite _rewardIcon;
        private UILabel _rewardValue;
        private UIButton _sendButton;
        public GameObject _noData;

        public override void OnInitialize()
        {
            base.OnInitialize();

            SetSimpleInfoGap(62, 2);

            _inviteValue = GetPart<UILabel>(Parts.InviteValue);

            _rewardIcon = GetPart<UISprite>(Parts.RewardIcon);

            _rewardValue = GetPart<UILabel>(Parts.RewardValue);
            // Shows the per-invite reward from the cost table, the same value
            // ResponseInviteFriends multiplies by the invited count.
            _rewardValue.text = Util.Text.StringFormat("x", TableInitCost.GetInviteFriendReward(1).ToString());

            _sendButton = GetPart<UIButton>(Parts.SendButton);
            EventDelegate.Add(_sendButton.onClick, new EventDelegate.Callback(SendInviteFriend));

            _noData = GetPart<GameObject>(Parts.NoData);
        }

        public override void OpenPopup(bool isIndependent = true)
        {
            base.OpenPopup(isIndependent);

            GetInviteSNSUser();
        }

        public override void ClosePopup()
        {
            base.ClosePopup();

            // Clears leftover scroll momentum so the list isn't still drifting when the popup
            // opens next.
            scrollView.currentMomentum = Vector3.zero;
        }

        private void GetInviteSNSUser()
        {
            // Resets before each fetch: stale selections are dropped, and the no-data marker shows
            // again only if the new list comes back empty.
            _noData.SetActive(false);
            _selectFriendList.Clear();

            creatures.Request req = new creatures.Request();
            req.serial = 1;

            SendGameServer(C2S_Command.GET_INVITE_SNS_USER, req, new ResponseDelegate(ResponseGetFriendList), false);
        }

        private void ResponseGetFriendList(creatures.Response msg)
        {
            // The invite count is shown before the friend list is requested, so it updates even if
            // the friend request then fails.
            _inviteValue.text = msg.invited_count.ToString();

            if (CreaturesConfig.serviceNation == ServiceNations.PG)
            {
                YcAccount.YcFBFrendList();
            }
            else
            {
                FB.API("/me/invitable_friends?limit=1000", HttpMethod.GET, FriendsCallback);
            }
        }
        private void FriendsCallback(FBResult result)
        {
            // On error the method returns before touching the list, so the earlier rows stay and
            // the no-data marker stays hidden.
            if(result.Error != null)
            {
                return;
            }

            scrollView.ResetPosition();

            List<FacebookFriendData> friendData = new List<FacebookFriendData>();

            Dictionary<string, object> responseData = new Dictionary<string, object>();
            responseData = MJson.Deserialize(result.Text) as Dictionary<string, object>;

            List<object> friendList = new List<object>();
            friendList = responseData["data"] as List<object>;

            // Each entry must carry id, name and picture.data.url; the dictionary indexers throw
            // KeyNotFoundException for a missing key.
            foreach (object friend in friendList)
            {
                Dictionary<string, object> friendInfo = friend as Dictionary<string, object>;

                string profile_id = friendInfo["id"] as string;
                string friend_name = friendInfo["name"] as string;

                Dictionary<string, object> picture = new Dictionary<string, object>();
                picture = friendInfo["picture"] as Dictionary<string, object>;

                Dictionary<string, object> data = new Dictionary<string, object>();
                data = picture["data"] as Dictionary<string, object>;

                string pic_url = data["url"] as string;

                friendData.Add(new FacebookFriendData(profile_id, friend_name, pic_url));
            }

            // Replaces the list contents with the parsed friends, then shows the no-data marker
            // only when none came back.
            SetDataListWithRefresh<FacebookFriendData>(ListPopupType.FacebookFriendSimpleInfo, friendData);

            if(0 >= friendData.Count)
            {
                _noData.SetActive(true);
            }
        }
        /// <summary>
        /// Same parsing as FriendsCallback, but from a raw JSON string; a null string returns
        /// without changing the list.
        /// </summary>
        public void OnFriendsCallBack(string msg)
        {
            if (msg == null)
            {
                return;
            }

            scrollView.ResetPosition();

            List<FacebookFriendData> friendData = new List<FacebookFriendData>();

            Dictionary<string, object> responseData = new Dictionary<string, object>();
            responseData = MJson.Deserialize(msg) as Dictionary<string, object>;

            List<object> friendList = new List<object>();
            friendList = responseData["data"] as List<object>;

            foreach (object friend in friendList)
            {
                Dictionary<string, object> friendInfo = friend as Dictionary<string, object>;

                string profile_id = friendInfo["id"] as string;
                string friend_name = friendInfo["name"] as string;

                Dictionary<string, object> picture = new Dictionary<string, object>();
                picture = friendInfo["picture"] as Dictionary<string, object>;

                Dictionary<string, object> data = new Dictionary<string, object>();
                data = picture["data"] as Dictionary<string, object>;

                string pic_url = data["url"] as string;

                friendData.Add(new FacebookFriendData(profile_id, friend_name, pic_url));
            }

            SetDataListWithRefresh<FacebookFriendData>(ListPopupType.FacebookFriendSimpleInfo, friendData);

            if (0 >= friendData.Count)
            {
                _noData.SetActive(true);
            }
        }
        public void SelectFriend(string facebookID)
        {
            // Toggles membership: the first call adds the ID, and a second call with the same ID
            // removes it.
            if (_selectFriendList.Contains(facebookID))
            {
                _selectFriendList.Remove(facebookID);
            }
            else
            {
                _selectFriendList.Add(facebookID);
            }
        }

        private void SendInviteFriend()
        {
            // Does nothing when nothing is selected; the localized title and description go to the
            // app request dialog.
            if (0 < _selectFriendList.Count)
            {
                string title = Localization.Get("Title_FacebookInviteMessage");
                string desc = Localization.Get("Cont_FacebookInviteMessageDescription");

                FB.AppRequest(title, _selectFriendList.ToArray(), null, null, 0, string.Empty, desc, InviteFriendsCallback);
            }
        }

        private void InviteFriendsCallback(FBResult result)
        {
            Dictionary<string, object> responseData = new Dictionary<string, object>();
            responseData = MJson.Deserialize(result.Text) as Dictionary<string, object>;

            // A failed request has no text, and a cancelled dialog has no "to": nobody was invited.
            if (!string.IsNullOrEmpty(result.Error) || responseData == null || !responseData.ContainsKey("to"))
                return;

            List<object> friendList = new List<object>();
            // The "to" array lists the recipients actually sent to.
            friendList = responseData["to"] as List<object>;

            List<string> inviteFriendIds = new List<string>();

            foreach (object friend in friendList)
            {
                // Each recipient is turned into a string, whatever type the JSON parser gave it.
                inviteFriendIds.Add(friend.ToString());
            }

            // The server is told only when at least one recipient came back.
            if (0 < inviteFriendIds.Count)
            {
                creatures.Request reqInviteSnsUser = new creatures.Request();
                reqInviteSnsUser.invite_ids = inviteFriendIds;
                reqInviteSnsUser.sns_type = creatures.Request.SnsType.FACEBOOK;

                SendGameServer(C2S_Command.INVITE_SNS_USER, reqInviteSnsUser, new ResponseDelegate(ResponseInviteFriends), false);
            }
        }

        private void ResponseInviteFriends(creatures.Response msg)
        {
            GlobalSystemPopup.OpenPopup(true);

            // A count of 0 or less shows the overlap message. Otherwise the text gets the count
            // and the count times the per-invite reward; for example, 3 invites at 10 each gives 3
            // and 30.
            if(0 >= msg.invited_count)
            {
                GlobalSystemPopup.SetPopup("Title_SnsInviteFriendReward", "Cont_SnsInviteFriendOverlap", false);
            }
            else
            {
                GlobalSystemPopup.SetPopup("Title_SnsInviteFriendReward", Util.Localize.GetLocalizeText("Cont_SnsInviteFriendReward", msg.invited_count, msg.invited_count * TableInitCost.GetInviteFriendReward(1)), false);
            }
            // The reload waits until the message is closed. Gold and gem take the server's totals,
            // and the top bar is refreshed.
            GlobalSystemPopup.SetCloseAfterFunc(new EventDelegate.Callback(ReloadFriendList));
            GSingleton<StorageUser>.instance.gold = msg.server_gold;
            GSingleton<StorageUser>.instance.gem = msg.server_gem;
            ContentsViewBase._topUserInfo.RefreshData(new ItemType[0]);
        }

        private void ReloadFriendList()
        {
            // Old rows are removed before fetching, and GetInviteSNSUser also clears the
            // selection.
            UI.RemoveAllChildObject(_simpleViewParent);
            GetInviteSNSUser();
        }

        enum Parts
        {
            InviteValue = 0,
            RewardIcon = 1,
            RewardValue = 2,
            SendButton = 3,
            NoData = 4
        }
    }


}
