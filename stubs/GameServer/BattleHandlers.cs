// Stand-in for the game server: the gate's battle messages (match, ready, deploy, chat faces), each on
// the sender's match.
using DortaZo;

namespace GameServer
{
    public static class BattleHandlers
    {
        public static void Register(Server server)
        {
            server.OnSocket(MsgCmdDef.MSGID_C2S_ENTER_TEAM, p =>
            {
                if (p.Match == null)
                {
                    Match.AgainstBot(server, p);
                }
            });
            server.OnSocket(MsgCmdDef.MSGID_C2S_CANCEL_TEAM, p => p.Match?.Cancel());
            server.OnSocket(MsgCmdDef.MSGID_C2S_GAME_USER_READY, p => p.Match?.Ready(p));
            server.OnSocket<C2SGameUseItemData>(MsgCmdDef.MSGID_C2S_GAME_PUT_ITEM, (p, req) => p.Match?.Put(p, req));
            server.OnSocket<C2SGameUserFacialChat>(MsgCmdDef.MSGID_C2S_GAME_FACIAL_CHAT, (p, req) => p.Match?.Chat(p, req.id));
            // The client's heartbeat gets no reply.
            server.OnSocket(MsgCmdDef.MSGID_C2S_HEART_TICK, p => { });
        }
    }
}
