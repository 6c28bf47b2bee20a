namespace Creatures
{
    /// <summary>
    /// A Facebook friend of the invitation list.
    /// </summary>
    public class FacebookFriendData
    {
        public string id;
        public string name;
        public string pictureUrl;

        public FacebookFriendData(string id, string name, string pictureUrl)
        {
            this.id = id;
            this.name = name;
            this.pictureUrl = pictureUrl;
        }
    }
}
