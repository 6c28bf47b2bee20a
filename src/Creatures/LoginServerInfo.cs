namespace Creatures
{
    /// <summary>
    /// The login server's address and the protocol version it speaks.
    /// </summary>
    public struct LoginServerInfo
    {
        public string _ip;
        public int _port;
        public string _protocolVersion;
    }
}
