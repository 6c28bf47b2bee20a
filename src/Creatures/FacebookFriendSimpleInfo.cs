using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A friend's row of the invitation list, with the friend's picture: a click selects the
    /// friend, or leaves them out again.
    /// </summary>
    public class FacebookFriendSimpleInfo : MonoBehaviour
    {
        public UILabel _labelName;
        public GameObject _check;
        public UITexture _picture;

        private FacebookFriendData _data;

        public void SetData(FacebookFriendData data)
        {
            _data = data;
            _labelName.text = data.name;
            _check.SetActive(false);
            MonoSingleton<UrlDownloader>.instance.LoadTextureByUrl(data.id, data.pictureUrl, _picture);
        }

        void OnClick()
        {
            GetComponentInParent<FacebookFriendListPopup>().SelectFriend(_data.id);
            _check.SetActive(!_check.activeSelf);
        }
    }
}
