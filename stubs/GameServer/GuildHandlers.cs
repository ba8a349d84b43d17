// Stand-in for the game server: the guild's requests (list, search, create, apply, info, entry) and its
// messages on the gate (enter, chat, card requests and donations, applications, settings, ranks, leave,
// friendly battles, shared battles, score, daily counters), each on the sender's guild.
using System;
using System.Linq;
using DortaZo;

namespace GameServer
{
    public static class GuildHandlers
    {
        public static void Register(Server server)
        {
            // Recommended: the guilds the player may join, the strongest first.
            server.On<C2SGuildList>(MsgCmdDef.HTTP_GUILD_LIST, (p, req) =>
            {
                S2CGuildList reply = new S2CGuildList();
                reply.guildList.AddRange(server.Guilds.Where(g => g.Joinable(p)).OrderByDescending(g => g.Score).Select(g => g.Info()));
                return reply;
            });
            // By a part of the name (any case), the member count, the trophies and, if asked, joinable.
            server.On<C2SGuildSearch>(MsgCmdDef.HTTP_GUILD_SEARCH, (p, req) =>
            {
                S2CGuildSearch reply = new S2CGuildSearch();
                reply.guildList.AddRange(server.Guilds.Where(g => g.Name.IndexOf(req.search ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0
                    && g.Members.Count >= req.memberMin && g.Members.Count <= req.memberMax && g.Score >= req.trophyNum && (!req.isJoin || g.Joinable(p)))
                    .OrderByDescending(g => g.Score).Select(g => g.Info()));
                return reply;
            });
            server.On<C2SGuildCreate>(MsgCmdDef.HTTP_GUILD_CREAT, (p, req) => Guild.Create(server, p, req));
            server.On<C2SGuildApply>(MsgCmdDef.HTTP_GUILD_APPLY, (p, req) =>
            {
                Guild guild = server.Guilds.Find(g => g.Id == req.guildID);
                return guild == null ? ErrorCode.GUILD_NOT_EXIST : guild.Apply(p);
            });
            server.On<C2SGuildInfo>(MsgCmdDef.HTTP_GUILD_INFO, (p, req) =>
            {
                Guild guild = server.Guilds.Find(g => g.Id.ToString() == req.guildId);
                return guild == null ? (object)ErrorCode.GUILD_NOT_EXIST : new S2CGuildInfo { guildInfo = guild.Info() };
            });
            // After an application was accepted: 1 when the player is in a guild.
            server.On<C2SGuildEnterHttp>(MsgCmdDef.HTTP_GUILD_ENTRY, (p, req) => new S2CGuildEnterHttp { result = p.Guild == null ? 0 : 1 });
            server.On<C2SGuildInvite>(MsgCmdDef.HTTP_GUILD_INVITE, (p, req) => p.Guild == null ? (object)ErrorCode.GUILD_NOT_EXIST : p.Guild.Invite(p, server.PlayerById(req.invitePId)));

            server.OnSocket<C2STokenData>(MsgCmdDef.MSGID_TOKEN_GUILD_REQ, (p, req) => InGuild(p, g => g.Enter(p)));
            server.OnSocket<C2SGuildChat>(MsgCmdDef.MSGID_C2S_GUILD_CHAT, (p, req) => InGuild(p, g => g.Chat(p, req.chatStr)));
            server.OnSocket<C2SGuildReqCard>(MsgCmdDef.MSGID_C2S_GUILD_REQ_CARD, (p, req) => InGuild(p, g => g.RequestCard(p, req.cardTId)));
            server.OnSocket<C2SGuildDonateCard>(MsgCmdDef.MSGID_C2S_GUILD_DONATE_CARD, (p, req) => InGuild(p, g => g.Donate(p, req.index)));
            server.OnSocket<C2SGuildAccept>(MsgCmdDef.MSGID_C2S_GUILD_RATIFY, (p, req) => InGuild(p, g => g.Answer(p, req.index, true)));
            server.OnSocket<C2SGuildReject>(MsgCmdDef.MSGID_C2S_GUILD_REFUSE, (p, req) => InGuild(p, g => g.Answer(p, req.index, false)));
            server.OnSocket<C2SGuildSendMessage>(MsgCmdDef.MSGID_C2S_GUILD_MAIL, (p, req) => InGuild(p, g => g.Mail(p, req.title, req.content)));
            server.OnSocket<C2SGuildSet>(MsgCmdDef.MSGID_C2S_GUILD_CHANGE, (p, req) => InGuild(p, g => g.Set(p, req.info)));
            server.OnSocket<C2SGuildMemberLvChange>(MsgCmdDef.MSGID_C2S_GUILD_PROMOTE, (p, req) => InGuild(p, g => g.ChangeRank(p, req.pId, GuildContentType.PROMOTE)));
            server.OnSocket<C2SGuildMemberLvChange>(MsgCmdDef.MSGID_C2S_GUILD_DEMOTE, (p, req) => InGuild(p, g => g.ChangeRank(p, req.pId, GuildContentType.DEMOTE)));
            server.OnSocket<C2SGuildMemberLvChange>(MsgCmdDef.MSGID_C2S_GUILD_KICK, (p, req) => InGuild(p, g => g.ChangeRank(p, req.pId, GuildContentType.KICK)));
            server.OnSocket(MsgCmdDef.MSGID_C2S_GUILD_LEAVE, p => InGuild(p, g => g.Leave(p)));
            server.OnSocket<C2SGuildFightReq>(MsgCmdDef.MSGID_C2S_GUILD_FIGHT_REQ, (p, req) => InGuild(p, g => g.AskFight(p, req.content)));
            server.OnSocket<C2SGuildFightCancel>(MsgCmdDef.MSGID_C2S_GUILD_FIGHT_CANCEL, (p, req) => InGuild(p, g => g.CancelFight(p, req.index)));
            server.OnSocket<C2SGuildFight>(MsgCmdDef.MSGID_C2S_GUILD_FIGHTE, (p, req) => InGuild(p, g => g.AcceptFight(p, req.index)));
            server.OnSocket<C2SGuildVideoShare>(MsgCmdDef.MSGID_C2S_GUILD_VIDEO_SHARE, (p, req) => InGuild(p, g => g.Share(p, req.record, req.shareContent)));
            server.OnSocket<C2SGuildScore>(MsgCmdDef.MSGID_C2S_GUILD_SCORE, (p, req) => InGuild(p, g => p.Push(MsgCmdDef.MSGID_S2C_GUILD_SCORE, new S2CScoreRefresh { score = g.Score })));
            // The daily counters hold after a leave too (the client asks when the chat board closes).
            server.OnSocket(MsgCmdDef.MSGID_C2S_GUILD_SEL_DAILY, p => p.Push(MsgCmdDef.MSGID_S2C_GUILD_DAILY, new S2CGuildDonateCardDaily { daily = p.GuildDaily }));
        }

        /// <summary>
        /// Runs a guild message on the sender's guild; a player without one gets GUILD_NOT.
        /// </summary>
        private static void InGuild(Player p, Action<Guild> action)
        {
            if (p.Guild == null)
            {
                Guild.Error(p, ErrorCodeGuild.GUILD_NOT);
                return;
            }
            action(p.Guild);
        }
    }
}
