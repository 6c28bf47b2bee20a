namespace Creatures
{
    /// <summary>
    /// The signed-in account.
    /// </summary>
    public class AccountInfo
    {
        public string mySnsID = string.Empty;
        public int _serverIndex;
    }
}
