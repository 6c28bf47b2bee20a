/*
 * Holds one TCP connection and exchanges length-prefixed text messages over it. Connect drops any
 * earlier connection, opens the socket and starts a background reader; Send writes whole frames on
 * the caller's thread, and the reader fills a thread-safe queue that TryReceive drains. Disconnect
 * closes the socket, which ends the reader, and connection_state turns kDisconnected by itself
 * when the current reader fails.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace NorreNor
{
    /// <summary>
    /// A connection to one server. Each message is a frame: a 4-byte little-endian length, then
    /// that many bytes of UTF-8 text. Frames are read on a background thread and handed out on
    /// the caller's thread through TryReceive.
    /// </summary>
    public class NetClient
    {
        TcpClient tcp_client_;
        NetworkStream stream_;
        ConnectionState connection_state_ = ConnectionState.kDisconnected;
        NetClientInfo client_info_ = new NetClientInfo();
        /// <summary>
        /// Filled by the reader thread and drained on the caller's thread, hence a concurrent
        /// queue.
        /// </summary>
        ConcurrentQueue<string> received_ = new ConcurrentQueue<string>();

        public ConnectionState connection_state
        {
            get { return connection_state_; }
        }

        public NetClientInfo client_info
        {
            get { return client_info_; }
        }

        /// <summary>
        /// False when the server cannot be reached.
        /// </summary>
        public bool Connect(string ip, int port)
        {
            // Drops any earlier connection first, so its reader meets a closed stream and stops.
            Disconnect();
            client_info_.Init();
            connection_state_ = ConnectionState.kConnecting;
            try
            {
                tcp_client_ = new TcpClient();
                tcp_client_.Connect(ip, port);
                stream_ = tcp_client_.GetStream();
                client_info_.remote_endpoint = (IPEndPoint)tcp_client_.Client.RemoteEndPoint;
            }
            catch (Exception)
            {
                // A failed attempt is reset to kDisconnected rather than left at kConnecting.
                Disconnect();
                return false;
            }

            client_info_.connection_success = true;
            connection_state_ = ConnectionState.kConnected;
            Thread thread = new Thread(ReceiveLoop) { IsBackground = true };
            // The stream is handed to the thread as its state, so the reader keeps its own stream
            // even after stream_ is replaced.
            thread.Start(stream_);
            return true;
        }

        public void Send(string message)
        {
            byte[] body = Encoding.UTF8.GetBytes(message);
            // The length counts UTF-8 bytes, not characters: "héllo" gives 6 body bytes, so the
            // frame is 10 bytes with 6 in its first four.
            byte[] frame = new byte[4 + body.Length];
            BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), body.Length);
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            stream_.Write(frame, 0, frame.Length);
        }

        public bool TryReceive(out string message)
        {
            return received_.TryDequeue(out message);
        }

        public void Disconnect()
        {
            if (tcp_client_ != null)
                tcp_client_.Close();
            tcp_client_ = null;
            stream_ = null;
            client_info_.connection_success = false;
            connection_state_ = ConnectionState.kDisconnected;
        }

        void ReceiveLoop(object state)
        {
            NetworkStream stream = (NetworkStream)state;
            try
            {
                byte[] header = new byte[4];
                while (true)
                {
                    // ReadExactly blocks until the count is filled; an ended or closed stream
                    // throws and leaves the loop.
                    stream.ReadExactly(header, 0, 4);
                    byte[] body = new byte[BitConverter.ToInt32(header, 0)];
                    stream.ReadExactly(body, 0, body.Length);
                    received_.Enqueue(Encoding.UTF8.GetString(body));
                }
            }
            catch (Exception)
            {
                // Only the current stream's failure changes the state; a reader of a connection
                // that Connect has already replaced leaves the new connection's kConnected alone.
                if (stream == stream_)
                    connection_state_ = ConnectionState.kDisconnected;
            }
        }
    }
}
