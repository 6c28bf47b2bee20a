using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A friend's row of the invitation list: a click selects the friend, or leaves them out again.
    /// </summary>
    public class FacebookFriendSimpleInfo : MonoBehaviour
    {
        public UILabel _labelName;
        public GameObject _check;

        private FacebookFriendData _data;

        public void SetData(FacebookFriendData data)
        {
            _data = data;
            _labelName.text = data.name;
            _check.SetActive(false);
        }

        void OnClick()
        {
            GetComponentInParent<FacebookFriendListPopup>().SelectFriend(_data.id);
            _check.SetActive(!_check.activeSelf);
        }
    }
}
