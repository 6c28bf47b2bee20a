using creatures;

namespace Creatures
{
    /// <summary>
    /// The login server, at CreaturesConfig's address: it names the game and chat servers.
    /// </summary>
    public class LoginNetHandlder_Clone : NetHandler
    {
        /// <summary>
        /// Signs the account in; the reply goes to callbackFunc.
        /// </summary>
        public void ConnectServer(ResponseDelegate callbackFunc)
        {
            if (!Connect(CreaturesConfig._loginServerIP, CreaturesConfig._loginServerPort))
                return;

            AccountInfo accountInfo = GSingleton<AccountInfo>.instance;
            Request request = new Request
            {
                sns_id = accountInfo.mySnsID,
                sns_type = accountInfo.snsType,
                email = accountInfo.email,
                protocol_version = CreaturesConfig._protocolVersion
            };
            Send(C2S_Command.LOGIN, request, callbackFunc);
        }
    }
}
