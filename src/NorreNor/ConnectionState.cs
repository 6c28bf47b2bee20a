/*
 * A connection's stage, as NetClient sets it: down, connecting, up.
 */
namespace NorreNor
{
    public enum ConnectionState
    {
        kDisconnected,
        kConnecting,
        kConnected,
    }
}
