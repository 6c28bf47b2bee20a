using creatures;

namespace Creatures
{
    /// <summary>
    /// One start-up request of the loading scene: its command goes to the server, and its reply
    /// is stored by CallbackFunc.
    /// </summary>
    public abstract class RequestGameInfo
    {
        protected C2S_Command _command;
        protected REQUEST_TARGET _requestTarget;
        protected RequestGameInfoProcessor _requestProcessor;
        private bool _isReceived;

        protected RequestGameInfo(C2S_Command command, REQUEST_TARGET requestTarget, RequestGameInfoProcessor requestProcessor)
        {
            _command = command;
            _requestTarget = requestTarget;
            _requestProcessor = requestProcessor;
        }

        public C2S_Command command { get { return _command; } }

        /// <summary>
        /// Set once the reply has come, an error reply too, so the loading goes on.
        /// </summary>
        public bool isReceived { get { return _isReceived; } }

        public void Request()
        {
            _isReceived = false;
            switch (_requestTarget)
            {
                case REQUEST_TARGET.GAME:
                    NetSingleton<GameNetHandler_Clone>.instance.Send(_command, new creatures.Request(), ReceiveResponse);
                    break;
            }
        }

        public abstract void CallbackFunc(Response msg);

        void ReceiveResponse(Response msg)
        {
            if (msg.error_code != 0)
                Util.LOG.DebugError("RequestGameInfo.cs> " + _command + " : error " + msg.error_code);

            try
            {
                CallbackFunc(msg);
            }
            finally
            {
                _isReceived = true;
            }
        }
    }
}
