using creatures;

namespace Creatures
{
    /// <summary>
    /// The game server that the login server names.
    /// </summary>
    public class GameNetHandler_Clone : NetHandler
    {
        private Response.ServerInfo _serverInfo;

        /// <summary>
        /// True once the game server has been reached.
        /// </summary>
        public bool _isInitialize;

        public static GameNetHandler_Clone instance { get { return NetSingleton<GameNetHandler_Clone>.instance; } }

        public void SetServerInfo(Response.ServerInfo serverInfo)
        {
            _serverInfo = serverInfo;
        }

        /// <summary>
        /// Signs the user in to the game server; the reply goes to callbackFunc.
        /// </summary>
        public void ConnectServer(ResponseDelegate callbackFunc)
        {
            if (!Connect(_serverInfo.server_ip, _serverInfo.server_port))
                return;

            _isInitialize = true;
            Send(C2S_Command.GAME_LOGIN, new Request { user_id = _serverInfo.user_id }, callbackFunc);
        }
    }
}

// The purchase modules that reach the handler as GameNetHandler_Clone.instance import this namespace too; nothing of it is
// used here.
namespace Creatures.Net
{
}
