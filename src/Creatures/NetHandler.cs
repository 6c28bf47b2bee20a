/*
 * Keeps a queue of unanswered requests beside a NetClient, and replies are matched to requests by
 * position alone. Send adds a Waiting record and then writes the JSON frame; Update takes the
 * oldest record for each message received, closes the wait screen if that request opened it, and
 * calls its callback. DisconnectServer empties the queue along with the connection. A failed
 * Connect opens a popup whose confirmation runs ReStartGame, which disconnects the login, game and
 * chat handlers and goes back to the title.
 */
using System.Collections.Generic;
using creatures;
using LitJson;
using NorreNor;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The connection to one server. A request goes out as {"command", "request"} JSON; replies
    /// come back in the order the requests went out, and each is handed to its request's callback
    /// in Update.
    /// </summary>
    public class NetHandler : MonoBehaviour
    {
        public const string NET_WAIT_COLLIDER_KEY = "NetWait";

        /// <summary>
        /// The JSON envelope; command carries the enum's name as a string.
        /// </summary>
        private class Frame
        {
            public string command;
            public Request request;
        }

        /// <summary>
        /// What a reply needs when it comes back; isWait marks that this request opened the wait
        /// collider, so its reply closes it once.
        /// </summary>
        private class Waiting
        {
            public C2S_Command command;
            public ResponseDelegate callback;
            public bool isWait;
        }

        protected NetClient _netClient = new NetClient();
        private Queue<Waiting> _waitingList = new Queue<Waiting>();

        public NetClient netClient { get { return _netClient; } }

        /// <summary>
        /// On failure the player is told and may restart the game.
        /// </summary>
        protected bool Connect(string ip, int port)
        {
            Util.LOG.DebugNetwork(GetType().Name + "> Connect " + ip + ":" + port);
            if (_netClient.Connect(ip, port))
                return true;

            Util.LOG.DebugError(GetType().Name + "> Can not connect " + ip + ":" + port);
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup("Title_NetworkError", "Cont_NetworkError", false);
            GlobalSystemPopup.SetConfirmationFunc(ReStartGame);
            return false;
        }

        /// <summary>
        /// isWait blocks the screen until the reply comes.
        /// </summary>
        public void Send(C2S_Command command, Request request, ResponseDelegate callback, bool isWait = true, EncryptionMode encryptionMode = EncryptionMode.kNone)
        {
            if (_netClient.connection_state != ConnectionState.kConnected)
            {
                Util.LOG.DebugError(GetType().Name + "> Not connected : " + command);
                return;
            }

            Util.LOG.DebugNetwork(GetType().Name + "> Send " + command);
            if (isWait)
                WaitCollider.Open(NET_WAIT_COLLIDER_KEY);
            // The record is queued before the frame goes out, so it is in place when the reply
            // arrives and the queue keeps send order.
            _waitingList.Enqueue(new Waiting { command = command, callback = callback, isWait = isWait });
            // A null request is sent as an empty Request, so the frame always carries a request
            // object.
            _netClient.Send(JsonMapper.ToJson(new Frame { command = command.ToString(), request = request ?? new Request() }));
        }

        public void DisconnectServer()
        {
            _netClient.Disconnect();
            // Clearing drops the callbacks of unanswered requests; otherwise replies on a later
            // connection would be paired with these stale records.
            _waitingList.Clear();
        }

        /// <summary>
        /// Drops every connection and starts again from the title.
        /// </summary>
        public void ReStartGame()
        {
            NetSingleton<LoginNetHandlder_Clone>.instance.DisconnectServer();
            NetSingleton<GameNetHandler_Clone>.instance.DisconnectServer();
            NetSingleton<ChatNetHandler_Clone>.instance.DisconnectServer();
            // The cleared records' replies will never close the collider, so it is closed here.
            WaitCollider.Close(NET_WAIT_COLLIDER_KEY);
            SceneChanger.ChangeSceneDirect(SceneList.Title);
        }

        void Update()
        {
            string message;
            // TryReceive is not called while no record waits. With requests A then B queued, the
            // first message goes to A's callback and the second to B's, both in the same frame if
            // both are available.
            while (_waitingList.Count > 0 && _netClient.TryReceive(out message))
            {
                Waiting waiting = _waitingList.Dequeue();
                Response response = JsonMapper.ToObject<Response>(message);
                Util.LOG.DebugNetwork(GetType().Name + "> Receive " + waiting.command + " : " + response.error_code);
                // The collider closes before the callback, so a callback that sends another
                // waiting request opens it again.
                if (waiting.isWait)
                    WaitCollider.Close(NET_WAIT_COLLIDER_KEY);
                if (waiting.callback != null)
                    waiting.callback(response);
            }
        }

        void OnDestroy()
        {
            _netClient.Disconnect();
        }
    }
}
