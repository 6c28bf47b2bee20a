using creatures;

namespace Creatures
{
    /// <summary>
    /// The chat server that the login server names.
    /// </summary>
    public class ChatNetHandler_Clone : NetHandler
    {
        private Response.ChattingServerInfo _chatServerInfo;

        public void SetChatServerInfo(Response.ChattingServerInfo chatServerInfo)
        {
            _chatServerInfo = chatServerInfo;
        }

        /// <summary>
        /// callbackFunc may be null.
        /// </summary>
        public void ConnectServer(ResponseDelegate callbackFunc)
        {
            if (!Connect(_chatServerInfo.server_ip, _chatServerInfo.server_port))
                return;

            Send(C2S_Command.CHAT_LOGIN, new Request { user_id = GSingleton<StorageUser>.instance.userId }, callbackFunc, false);
        }
    }
}
