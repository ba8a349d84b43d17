// Stand-in for the game server: the battle gate's socket messages. A connection belongs to the player
// whose token its TOKEN_REG names; each other message goes to the handler registered for its id (as the
// HTTP ones do), and any part of the server may push a message to a player's connection.
using System;
using System.Collections.Generic;
using System.IO;
using DortaZo;

namespace GameServer
{
    public partial class Server
    {
        private readonly Dictionary<MsgCmdDef, Action<Player, byte[]>> _socketHandlers = new Dictionary<MsgCmdDef, Action<Player, byte[]>>();

        /// <summary>
        /// Registers the handler of a socket message from a player (a message without a body reads as a new T).
        /// </summary>
        public void OnSocket<T>(MsgCmdDef id, Action<Player, T> handler)
        {
            _socketHandlers[id] = (player, body) => handler(player, ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body)));
        }

        /// <summary>
        /// Registers the handler of a socket message without a body.
        /// </summary>
        public void OnSocket(MsgCmdDef id, Action<Player> handler)
        {
            _socketHandlers[id] = (player, body) => handler(player);
        }

        private void Dispatch(Connection connection, MsgCmdDef id, byte[] body)
        {
            lock (this)
            {
                if (id == MsgCmdDef.MSGID_TOKEN_REG)
                {
                    // The token names a player who logged in over HTTP; 0: go to the lobby, 1: the player's battle
                    // runs on, which a client new since the login (no connection yet) gets again from its start.
                    Player player = connection.Player = GetPlayer(ProtoBuf.Serializer.Deserialize<C2STokenData>(new MemoryStream(body)).token);
                    bool newClient = player.Connection == null;
                    player.Connection = connection;
                    bool battle = player.Match != null && player.Match.Started;
                    connection.Send(MsgCmdDef.MSGID_TOKEN_RESPONSE, new S2CTokenResult { gameflag = battle ? 1 : 0 });
                    if (battle && newClient)
                    {
                        player.Push(MsgCmdDef.MSGID_S2C_GAME_START, player.Match.Snapshot());
                    }
                    return;
                }
                Action<Player, byte[]> handler;
                if (connection.Player == null || !_socketHandlers.TryGetValue(id, out handler))
                {
                    Console.WriteLine("[GameServer] not served on the gate: " + id);
                    return;
                }
                handler(connection.Player, body);
            }
        }
    }

    /// <summary>
    /// One client's socket on the gate.
    /// </summary>
    public class Connection
    {
        private readonly Stream _stream;

        public Connection(Stream stream)
        {
            _stream = stream;
        }

        public Player Player;

        /// <summary>
        /// Sends a packet; a connection that has gone drops it.
        /// </summary>
        public void Send(MsgCmdDef id, object message)
        {
            byte[] packet = Server.Frame((ushort)id, message, true);
            lock (this)
            {
                try
                {
                    _stream.Write(packet, 0, packet.Length);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                }
            }
        }
    }

    public partial class Player
    {
        /// <summary>
        /// The player's gate connection, the last that registered the player's token.
        /// </summary>
        public Connection Connection;

        /// <summary>
        /// Sends a message to the player's client over the gate, when connected.
        /// </summary>
        public void Push(MsgCmdDef id, object message)
        {
            if (Connection != null)
            {
                Connection.Send(id, message);
            }
        }
    }
}
