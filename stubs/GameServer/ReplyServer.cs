// Stand-in for the game's login, game and chat servers, and for the web servers behind the http proxy setting: answers each framed JSON command, and each form post, with the reply a replies file holds for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// A TCP server on 127.0.0.1 that reads frames (4-byte little-endian int32 length, then UTF-8 JSON
    /// <c>{"command":"NAME","request":{...}}</c>) and answers each with one frame: the reply held for
    /// that command, or <c>{"error_code":0}</c>. A reply held as an array of objects is handed out one
    /// element per request, the last element repeating. A connection that starts with an HTTP POST
    /// or GET instead is a form post or a picture asked for through it as a proxy. It knows nothing of the game's classes.
    /// </summary>
    public class ReplyServer
    {
        /// <summary>Frames longer than this are refused and the connection is closed.</summary>
        public const int MaxFrameLength = 64 * 1024 * 1024;

        /// <summary>The reply sent for a command the replies hold nothing for.</summary>
        public const string DefaultReply = "{\"error_code\":0}";

        /// <summary>Where log lines go (the console by default); tests may replace or null it.</summary>
        public Action<string> log = Console.WriteLine;

        readonly object _lock = new object();
        readonly Dictionary<string, List<string>> _replies = new Dictionary<string, List<string>>();
        readonly Dictionary<string, int> _replyIndex = new Dictionary<string, int>();
        readonly List<string> _receivedCommands = new List<string>();
        readonly List<string> _receivedRequests = new List<string>();
        readonly Dictionary<int, TcpClient> _clients = new Dictionary<int, TcpClient>();

        TcpListener _listener;
        Thread _acceptThread;
        int _nextClientId;
        volatile bool _stopping;

        /// <param name="repliesJson">A JSON object: command name → reply object, or array of reply objects. Null or empty means no replies.</param>
        public ReplyServer(string repliesJson)
        {
            if (string.IsNullOrWhiteSpace(repliesJson))
                return;

            using (JsonDocument doc = JsonDocument.Parse(repliesJson))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                    throw new ArgumentException("The replies must be a JSON object (command name -> reply).");
                foreach (JsonProperty property in doc.RootElement.EnumerateObject())
                    _replies[property.Name] = ReadReply(property.Name, property.Value);
            }
        }

        /// <summary>The bound port, once started (0 before).</summary>
        public int port { get; private set; }

        /// <summary>The command names received so far, in order (a copy taken under the lock).</summary>
        public List<string> receivedCommands
        {
            get { lock (_lock) return new List<string>(_receivedCommands); }
        }

        /// <summary>The raw JSON of each received "request" ("null" when a frame has none), in the order of <see cref="receivedCommands"/> (a copy).</summary>
        public List<string> receivedRequests
        {
            get { lock (_lock) return new List<string>(_receivedRequests); }
        }

        /// <summary>Starts listening on 127.0.0.1. Port 0 takes any free port. Returns the bound port.</summary>
        public int Start(int port)
        {
            if (_listener != null)
                throw new InvalidOperationException("The server is already started.");
            if (port < 0 || port > 65535)
                throw new ArgumentOutOfRangeException(nameof(port));

            _stopping = false;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            this.port = ((IPEndPoint)_listener.LocalEndpoint).Port;

            _acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" };
            _acceptThread.Start();
            return this.port;
        }

        /// <summary>Replaces the reply for one command (an object, or an array of objects handed out in turn). Usable while running.</summary>
        public void SetReply(string command, string replyJson)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));

            List<string> reply;
            using (JsonDocument doc = JsonDocument.Parse(replyJson))
                reply = ReadReply(command, doc.RootElement);

            lock (_lock)
            {
                _replies[command] = reply;
                _replyIndex.Remove(command);
            }
        }

        /// <summary>Stops listening and closes every client connection.</summary>
        public void Stop()
        {
            _stopping = true;
            TcpListener listener = _listener;
            _listener = null;
            if (listener != null)
                listener.Stop();

            List<TcpClient> clients;
            lock (_lock)
            {
                clients = new List<TcpClient>(_clients.Values);
                _clients.Clear();
            }
            foreach (TcpClient client in clients)
                client.Close();

            if (_acceptThread != null && _acceptThread != Thread.CurrentThread)
                _acceptThread.Join(2000);
            _acceptThread = null;
        }

        static List<string> ReadReply(string command, JsonElement value)
        {
            List<string> reply = new List<string>();
            if (value.ValueKind == JsonValueKind.Object)
            {
                reply.Add(value.GetRawText());
            }
            else if (value.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement item in value.EnumerateArray())
                {
                    if (item.ValueKind != JsonValueKind.Object)
                        throw new ArgumentException("The reply array for " + command + " must hold only JSON objects.");
                    reply.Add(item.GetRawText());
                }
                if (reply.Count == 0)
                    throw new ArgumentException("The reply array for " + command + " is empty.");
            }
            else
            {
                throw new ArgumentException("The reply for " + command + " must be a JSON object or an array of objects.");
            }
            return reply;
        }

        void Log(string line)
        {
            Action<string> sink = log;
            if (sink != null)
                sink("GameServer> " + line);
        }

        void AcceptLoop()
        {
            TcpListener listener = _listener;
            while (!_stopping && listener != null)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    break;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                catch (InvalidOperationException)
                {
                    break;
                }

                int id;
                lock (_lock)
                {
                    if (_stopping)
                    {
                        client.Close();
                        break;
                    }
                    id = ++_nextClientId;
                    _clients[id] = client;
                }
                client.NoDelay = true;
                Log("client " + id + " connected from " + client.Client.RemoteEndPoint);

                Thread thread = new Thread(() => ServeClient(id, client)) { IsBackground = true, Name = "GameServer client " + id };
                thread.Start();
            }
        }

        void ServeClient(int id, TcpClient client)
        {
            string reason = "";
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] header = new byte[4];
                while (true)
                {
                    if (!ReadExactly(stream, header, 4, out bool cleanEnd))
                    {
                        if (!cleanEnd)
                            reason = " (cut off in a frame header)";
                        break;
                    }
                    if (Encoding.ASCII.GetString(header) == "POST")
                    {
                        AnswerPost(id, stream);
                        break;
                    }
                    if (Encoding.ASCII.GetString(header) == "GET ")
                    {
                        AnswerGet(id, stream);
                        break;
                    }
                    int length = header[0] | (header[1] << 8) | (header[2] << 16) | (header[3] << 24);
                    if (length < 0 || length > MaxFrameLength)
                    {
                        reason = " (bad frame length " + length + ")";
                        break;
                    }
                    byte[] body = new byte[length];
                    if (!ReadExactly(stream, body, length, out cleanEnd))
                    {
                        reason = " (cut off in a frame body)";
                        break;
                    }

                    string command, request;
                    if (!ParseFrame(body, out command, out request, out string error))
                    {
                        reason = " (bad frame: " + error + ")";
                        break;
                    }

                    string reply;
                    lock (_lock)
                    {
                        _receivedCommands.Add(command);
                        _receivedRequests.Add(request);
                        reply = NextReply(command);
                    }
                    Log(command + " (client " + id + ")");

                    byte[] replyBytes = Encoding.UTF8.GetBytes(reply);
                    byte[] frame = new byte[4 + replyBytes.Length];
                    int n = replyBytes.Length;
                    frame[0] = (byte)n;
                    frame[1] = (byte)(n >> 8);
                    frame[2] = (byte)(n >> 16);
                    frame[3] = (byte)(n >> 24);
                    Buffer.BlockCopy(replyBytes, 0, frame, 4, n);
                    stream.Write(frame, 0, frame.Length);
                    stream.Flush();
                }
            }
            catch (IOException)
            {
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (_lock)
                    _clients.Remove(id);
                client.Close();
                Log("client " + id + " disconnected" + reason);
            }
        }

        /// <summary>
        /// An HTTP form post, such as a payment verification, that came through this server as the
        /// game's http proxy: it is logged and kept as the command "POST url" with the form as its
        /// request, and answered with the reply held for that command, on a connection of its own.
        /// </summary>
        void AnswerPost(int id, NetworkStream stream)
        {
            StringBuilder head = new StringBuilder("POST");
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0)
                    return;
                head.Append((char)b);
            }
            string[] lines = head.ToString().Split("\r\n");
            int length = 0;
            foreach (string line in lines)
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    length = int.Parse(line.Substring(15).Trim());
            byte[] body = new byte[length];
            if (!ReadExactly(stream, body, length, out bool cleanEnd))
                return;

            string command = "POST " + lines[0].Split(' ')[1];
            string form = Encoding.UTF8.GetString(body);
            string reply;
            lock (_lock)
            {
                _receivedCommands.Add(command);
                _receivedRequests.Add(form);
                reply = NextReply(command);
            }
            Log(command + " " + form + " (client " + id + ")");

            byte[] replyBytes = Encoding.UTF8.GetBytes(reply);
            byte[] answerHead = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + replyBytes.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(answerHead, 0, answerHead.Length);
            stream.Write(replyBytes, 0, replyBytes.Length);
            stream.Flush();
        }

        /// <summary>
        /// A picture asked for through this server as the game's http proxy (a friend's, by the
        /// address the Facebook stand-in names): it is logged and kept as the command "GET url", and
        /// answered with a blank picture.
        /// </summary>
        void AnswerGet(int id, NetworkStream stream)
        {
            StringBuilder head = new StringBuilder("GET ");
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0)
                    return;
                head.Append((char)b);
            }
            string command = "GET " + head.ToString().Split(' ')[1];
            lock (_lock)
            {
                _receivedCommands.Add(command);
                _receivedRequests.Add("null");
            }
            Log(command + " (client " + id + ")");

            byte[] answerHead = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: image/png\r\nContent-Length: " + BlankPicture.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(answerHead, 0, answerHead.Length);
            stream.Write(BlankPicture, 0, BlankPicture.Length);
            stream.Flush();
        }

        /// <summary>A picture of one transparent pixel, in PNG.</summary>
        static readonly byte[] BlankPicture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        // Must be called under _lock.
        string NextReply(string command)
        {
            if (!_replies.TryGetValue(command, out List<string> reply))
                return DefaultReply;
            _replyIndex.TryGetValue(command, out int index);
            if (index < reply.Count - 1)
                _replyIndex[command] = index + 1;
            return reply[Math.Min(index, reply.Count - 1)];
        }

        static bool ParseFrame(byte[] body, out string command, out string request, out string error)
        {
            command = null;
            request = null;
            error = null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(body))
                {
                    JsonElement root = doc.RootElement;
                    if (root.ValueKind != JsonValueKind.Object)
                    {
                        error = "not a JSON object";
                        return false;
                    }
                    if (!root.TryGetProperty("command", out JsonElement commandElement))
                    {
                        error = "no \"command\"";
                        return false;
                    }
                    if (commandElement.ValueKind == JsonValueKind.String)
                        command = commandElement.GetString();
                    else if (commandElement.ValueKind == JsonValueKind.Number)
                        command = commandElement.GetRawText();   // an enum written as its number
                    else
                    {
                        error = "\"command\" is neither a string nor a number";
                        return false;
                    }
                    request = root.TryGetProperty("request", out JsonElement requestElement) ? requestElement.GetRawText() : "null";
                    return true;
                }
            }
            catch (JsonException e)
            {
                error = e.Message;
                return false;
            }
        }

        static bool ReadExactly(Stream stream, byte[] buffer, int count, out bool cleanEnd)
        {
            int read = 0;
            cleanEnd = false;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    cleanEnd = read == 0;
                    return false;
                }
                read += n;
            }
            return true;
        }
    }
}
