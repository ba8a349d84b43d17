// Stand-in for the game server: the HTTP and socket plumbing. Each HTTP request is a 2-byte message
// id and a protobuf body; the reply is the same id and the reply message, or id 24000 and an
// S2CError. Socket packets are a 2-byte length (header included), a 2-byte id and the body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DortaZo;

namespace GameServer
{
    public partial class Server
    {
        private readonly HttpListener _http = new HttpListener();
        private TcpListener _gate;
        private readonly Dictionary<MsgCmdDef, Func<Player, byte[], object>> _handlers = new Dictionary<MsgCmdDef, Func<Player, byte[], object>>();
        private readonly Dictionary<string, Player> _players = new Dictionary<string, Player>();

        /// <summary>
        /// Whether new players start with the tutorial switched on (Player.Tutorial); off unless the program
        /// is started with "tutorial".
        /// </summary>
        public bool Tutorial;

        public int HttpPort { get; private set; }
        public int GatePort { get; private set; }

        /// <summary>
        /// The notice that the version file carries (its line breaks written as \n), shown in the lobby.
        /// </summary>
        public string Notice = "欢迎来到游戏！\\n七日登录活动进行中，每天登录都可领取奖励。";

        /// <summary>
        /// Serves HTTP on 127.0.0.1:port and the gate on port + 1.
        /// </summary>
        public static Server Start(int port)
        {
            Server server = new Server();
            server.HttpPort = port;
            server.GatePort = port + 1;
            Handlers.Register(server);
            server._http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server._http.Start();
            server._gate = new TcpListener(IPAddress.Loopback, server.GatePort);
            server._gate.Start();
            new Thread(server.ServeHttp) { IsBackground = true }.Start();
            new Thread(server.ServeGate) { IsBackground = true }.Start();
            return server;
        }

        public void Stop()
        {
            _http.Stop();
            _gate.Stop();
        }

        /// <summary>
        /// Registers the handler of a request; it returns the reply message, or an ErrorCode.
        /// </summary>
        public void On<T>(MsgCmdDef id, Func<Player, T, object> handler)
        {
            _handlers[id] = (player, body) => handler(player, ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body)));
        }

        /// <summary>
        /// The player a token names; a new token makes a new player, as the account check does.
        /// </summary>
        public Player GetPlayer(string token)
        {
            lock (_players)
            {
                Player player;
                if (!_players.TryGetValue(token ?? string.Empty, out player))
                {
                    player = new Player(_players.Count + 10001, token, this);
                    _players[token ?? string.Empty] = player;
                }
                return player;
            }
        }

        /// <summary>
        /// The players so far.
        /// </summary>
        public List<Player> Players()
        {
            lock (_players)
            {
                return new List<Player>(_players.Values);
            }
        }

        private void ServeHttp()
        {
            while (_http.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _http.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                byte[] reply;
                string path = context.Request.Url.AbsolutePath;
                if (path.EndsWith("VersionsFCAnalysis.txt"))
                {
                    reply = Encoding.UTF8.GetBytes(VersionFile());
                }
                else if (path.EndsWith(".txt"))
                {
                    // The resource compare list: this server holds no resource files to update.
                    reply = new byte[0];
                }
                else
                {
                    MemoryStream body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    reply = Answer(body.ToArray());
                }
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The version file in the key|value lines that the client's VersionsFCAnalysis reads.
        /// </summary>
        private string VersionFile()
        {
            return "mini_versions|0\nmax_versions|99\nres_versions|0\nres_url|\napp_download_url|\n" +
                "game_url|http://127.0.0.1:" + HttpPort + "/\ntalkingdataappid|\ngame_server_state|0\nnotice_txt|" + Notice + "\n";
        }

        private byte[] Answer(byte[] request)
        {
            MsgCmdDef id = (MsgCmdDef)((request[0] << 8) | request[1]);
            byte[] body = new byte[request.Length - 2];
            Array.Copy(request, 2, body, 0, body.Length);
            Func<Player, byte[], object> handler;
            object reply;
            if (!_handlers.TryGetValue(id, out handler))
            {
                Console.WriteLine("[GameServer] not served: " + id);
                reply = ErrorCode.ITEM_FAIL;
            }
            else
            {
                string token = id == MsgCmdDef.HTTP_SDK_CHECK ? null : ProtoBuf.Serializer.Deserialize<C2STokenData>(new MemoryStream(body)).token;
                Player player = null;
                lock (_players)
                {
                    _players.TryGetValue(token ?? string.Empty, out player);
                }
                lock (this)
                {
                    // A token this server did not issue (a restart forgets them all) sends the client back to login.
                    reply = token != null && player == null ? ErrorCode.LOGIN : handler(player, body);
                }
            }
            if (reply is ErrorCode)
            {
                return Frame((ushort)MsgCmdDef.HTTP_ERROR, new S2CError { code = (ErrorCode)reply }, false);
            }
            return Frame((ushort)id, reply, false);
        }

        /// <summary>
        /// An HTTP reply (id + body) or, with length, a socket packet (length + id + body).
        /// </summary>
        public static byte[] Frame(ushort id, object message, bool withLength)
        {
            MemoryStream body = new MemoryStream();
            if (message != null)
            {
                ProtoBuf.Serializer.NonGeneric.Serialize(body, message);
            }
            List<byte> packet = new List<byte>();
            if (withLength)
            {
                int length = (int)body.Length + 4;
                packet.Add((byte)(length >> 8));
                packet.Add((byte)length);
            }
            packet.Add((byte)(id >> 8));
            packet.Add((byte)id);
            packet.AddRange(body.ToArray());
            return packet.ToArray();
        }

        private void ServeGate()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _gate.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => ServeSocket(client)) { IsBackground = true }.Start();
            }
        }

        private void ServeSocket(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            Connection connection = new Connection(stream);
            byte[] header = new byte[4];
            try
            {
                while (ReadFully(stream, header))
                {
                    byte[] body = new byte[((header[0] << 8) | header[1]) - 4];
                    if (!ReadFully(stream, body))
                    {
                        break;
                    }
                    MsgCmdDef id = (MsgCmdDef)((header[2] << 8) | header[3]);
                    Dispatch(connection, id, body);
                }
            }
            catch (IOException)
            {
            }
            client.Close();
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }
    }
}
