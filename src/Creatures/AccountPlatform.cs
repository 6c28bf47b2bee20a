namespace Creatures
{
    /// <summary>
    /// A way of signing in (guest, an SNS, a publisher's account).
    /// </summary>
    public abstract class AccountPlatform
    {
        public abstract void PlatformLogIn();
        public abstract void PlatformLogOut();
        public abstract void PlatformConnect();
        public abstract void PlatformLoginForFriendList(VoidCallback callbackFunc);
    }
}
