// Stand-in for the game server: the guilds. A guild holds its members (their ranks are TD_Guild rows:
// 1 leader to 4 member) and its feed (chats, card requests, member changes, shared battles, friendly
// battles), whose entries share one index count; each change goes to the members on the gate.
using System;
using System.Collections.Generic;
using System.Linq;
using DortaZo;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// The guilds that have members.
        /// </summary>
        public readonly List<Guild> Guilds = new List<Guild>();

        internal int LastGuildId;

        /// <summary>
        /// The player of a player id, or null.
        /// </summary>
        public Player PlayerById(int pId)
        {
            lock (_players)
            {
                return _players.Values.FirstOrDefault(p => p.PId == pId);
            }
        }
    }

    public class Guild
    {
        public readonly int Id;
        public string Name, Des;
        public int Icon, ReqTrophies;
        public GuildType Type;
        public readonly List<Player> Members = new List<Player>();
        public readonly List<GuildChat> Chats = new List<GuildChat>();
        public readonly List<GuildReqCard> Requests = new List<GuildReqCard>();
        public readonly List<GuildSysInfo> SysInfos = new List<GuildSysInfo>();
        public readonly List<GuildVideoShareInfo> Videos = new List<GuildVideoShareInfo>();
        public readonly List<GuildFightReqInfo> FightReqs = new List<GuildFightReqInfo>();
        public readonly List<GuildFightInfo> Fights = new List<GuildFightInfo>();

        private readonly Server _server;
        /// <summary>Request index -> donor id -> the cards that donor gave to it.</summary>
        private readonly Dictionary<int, Dictionary<int, int>> _donors = new Dictionary<int, Dictionary<int, int>>();
        private int _lastIndex;

        private Guild(Server server, int id)
        {
            _server = server;
            Id = id;
        }

        private static Tables T
        {
            get { return Tables.Instance; }
        }

        /// <summary>
        /// The members' trophies.
        /// </summary>
        public int Score
        {
            get { return Members.Sum(m => m.Trophy); }
        }

        /// <summary>
        /// A new guild led by the player, for Guild_Creating_Cost gold; the name is Guild_NameMin to
        /// Guild_NameMax long and no other guild's. Returns the guild's S2CGuildInfo or the ErrorCode.
        /// </summary>
        public static object Create(Server server, Player player, C2SGuildCreate req)
        {
            string name = req.name ?? string.Empty;
            if (player.Guild != null || server.Guilds.Exists(g => g.Name == name))
            {
                return ErrorCode.GUILD_FAIL;
            }
            if (name.Length < T.Config("Guild_NameMin") || name.Length > T.Config("Guild_NameMax"))
            {
                return ErrorCode.GUILD_NAME_LENGTH;
            }
            int cost = (int)T.Config("Guild_Creating_Cost");
            if (player.Gold < cost)
            {
                return ErrorCode.GOLD_LACK;
            }
            player.Gold -= cost;
            Guild guild = new Guild(server, ++server.LastGuildId) { Name = name, Icon = req.icon, Des = req.des ?? string.Empty, Type = req.type, ReqTrophies = req.reqTrophies };
            server.Guilds.Add(guild);
            guild.Add(player, GuildMemberLv.LEADER);
            return new S2CGuildInfo { guildInfo = guild.Info() };
        }

        /// <summary>
        /// The guild as the lists and the info board show it, its members by trophies.
        /// </summary>
        public GuildInfo Info()
        {
            GuildInfo info = new GuildInfo { id = Id, name = Name, icon = Icon, tag = Id.ToString(), des = Des, type = Type, reqTrophies = ReqTrophies, score = Score, donationWeek = Members.Sum(m => m.DonatedCards) };
            info.member.AddRange(Members.OrderByDescending(m => m.Trophy).Select(m => m.GuildMember()));
            return info;
        }

        /// <summary>
        /// An open guild with room whose required trophies the player has.
        /// </summary>
        public bool Joinable(Player player)
        {
            return Type == GuildType.OPEN && Members.Count < T.Config("Guild_Max_Member") && player.Trophy >= ReqTrophies;
        }

        public void Push(MsgCmdDef id, object message)
        {
            foreach (Player member in Members)
            {
                member.Push(id, message);
            }
        }

        public static void Error(Player player, ErrorCodeGuild code)
        {
            player.Push(MsgCmdDef.GUILD_ERROR, new S2CErrorGuild { code = code });
        }

        private TD_GuildData Rights(Player member)
        {
            return T.TD_GuildDataList.Find(row => row.ID == (int)member.GuildLv);
        }

        private GuildSysInfo Sys(GuildContentType type, Player actor, Player target)
        {
            GuildSysInfo info = new GuildSysInfo
            {
                index = ++_lastIndex, type = type, pId = actor.PId.ToString(), name = actor.Name, time = Player.Now,
                targetPId = target == null ? string.Empty : target.PId.ToString(), targetName = target == null ? string.Empty : target.Name,
            };
            SysInfos.Add(info);
            return info;
        }

        private void Add(Player player, GuildMemberLv lv)
        {
            Members.Add(player);
            player.Guild = this;
            player.GuildId = Id;
            player.GuildLv = lv;
        }

        /// <summary>
        /// Takes a member out (leave or kick): the member's requests and friendly battle asks go, the
        /// donation wait after leaving starts; the last member's leave ends the guild.
        /// </summary>
        private void Remove(Player player)
        {
            Members.Remove(player);
            player.Guild = null;
            player.GuildId = 0;
            player.GuildLv = GuildMemberLv.INVALID;
            player.GuildDaily.leavelTime = Player.Now;
            Requests.RemoveAll(r => r.pId == player.PId);
            FightReqs.RemoveAll(f => f.pId == player.PId);
            if (Members.Count == 0)
            {
                _server.Guilds.Remove(this);
            }
            Online();
        }

        private void Online()
        {
            Push(MsgCmdDef.MSGID_S2C_GUILD_ONLINE, new S2CGuildOnline { onlineNum = Members.Count(m => m.Connection != null), memberNum = Members.Count });
        }

        /// <summary>
        /// A request as one member sees it: donateNum, the cards that member gave to it.
        /// </summary>
        private GuildReqCard For(GuildReqCard r, int pId)
        {
            Dictionary<int, int> donors;
            int given = 0;
            if (_donors.TryGetValue(r.index, out donors))
            {
                donors.TryGetValue(pId, out given);
            }
            return new GuildReqCard
            {
                index = r.index, type = r.type, pId = r.pId, name = r.name, cardId = r.cardId, cardTId = r.cardTId, donateNum = given,
                obtainNum = r.obtainNum, obtainMax = r.obtainMax, limitCount = r.limitCount, time = r.time,
            };
        }

        /// <summary>
        /// A member's entry (1003): the guild, the feed and the member's daily counters; the members get
        /// the online count.
        /// </summary>
        public void Enter(Player player)
        {
            S2CGuildEnter enter = new S2CGuildEnter { guildInfo = Info(), daily = player.GuildDaily };
            enter.content.AddRange(Chats);
            enter.reqCard.AddRange(Requests.Select(r => For(r, player.PId)));
            enter.sysInfo.AddRange(SysInfos);
            enter.videoInfo.AddRange(Videos);
            enter.fightReqInfo.AddRange(FightReqs);
            enter.fightInfo.AddRange(Fights);
            player.Push(MsgCmdDef.MSGID_S2C_GUILD_ENTER, enter);
            Online();
        }

        /// <summary>
        /// HTTP_GUILD_APPLY: an open guild takes the player at once (S2CGuildAdd to the members); an
        /// invite-only one gets an application that a member with CanAccept answers.
        /// </summary>
        public object Apply(Player player)
        {
            if (player.Guild != null || Type == GuildType.CLOSE || Members.Count >= T.Config("Guild_Max_Member") || player.Trophy < ReqTrophies)
            {
                return ErrorCode.GUILD_FAIL;
            }
            if (Type == GuildType.OPEN)
            {
                Join(player);
            }
            else if (!SysInfos.Exists(s => s.type == GuildContentType.APPLY && s.pId == player.PId.ToString()))
            {
                S2CGuildApplyOther apply = new S2CGuildApplyOther();
                apply.sysInfo.Add(Sys(GuildContentType.APPLY, player, null));
                Push(MsgCmdDef.MSGID_S2C_GUILD_APPLY, apply);
            }
            return new S2CGuildApply { result = Type };
        }

        /// <summary>
        /// A new member, at once (S2CGuildAdd to the members).
        /// </summary>
        private void Join(Player player)
        {
            Add(player, GuildMemberLv.MEMNBER);
            Push(MsgCmdDef.MSGID_S2C_GUILD_ADD, new S2CGuildAdd { sysInfo = Sys(GuildContentType.ADD, player, null) });
            Online();
        }

        /// <summary>
        /// HTTP_GUILD_INVITE: an invitation mail from a member with CanInvite to a player without a guild
        /// (result 1; 0 when refused).
        /// </summary>
        public S2CGuildInvite Invite(Player player, Player invitee)
        {
            if (invitee == null || invitee.Guild != null || Rights(player).CanInvite != 1)
            {
                return new S2CGuildInvite { result = 0 };
            }
            invitee.GuildMail(MailType.InviteMail, player, string.Empty, string.Empty);
            return new S2CGuildInvite { result = 1 };
        }

        /// <summary>
        /// The answer to an invitation mail (HTTP_OPERATECTRL_PLAYER): the mail goes; agreeing joins the
        /// guild if it still has room and the player no guild.
        /// </summary>
        public static object AnswerInvite(Server server, Player player, MailInfo mail, bool agree)
        {
            Guild guild = server.Guilds.Find(g => g.Id == mail.familyId);
            if (agree && (guild == null || player.Guild != null || guild.Members.Count >= T.Config("Guild_Max_Member")))
            {
                return ErrorCode.GUILD_FAIL;
            }
            player.Mails.Remove(mail);
            if (agree)
            {
                guild.Join(player);
            }
            return new S2COperMail { mailId = mail.mailId, isOk = agree ? 1 : 0 };
        }

        /// <summary>
        /// 5008: a mail to each member, by a member with CanSendMail.
        /// </summary>
        public void Mail(Player player, string title, string content)
        {
            if (Rights(player).CanSendMail != 1)
            {
                Error(player, ErrorCodeGuild.NOT_AUTH);
                return;
            }
            foreach (Player member in Members)
            {
                member.GuildMail(MailType.GroupMail, player, title ?? string.Empty, content ?? string.Empty);
            }
        }

        /// <summary>
        /// 5007/5014: an application accepted (the applicant joins, and is told so) or refused.
        /// </summary>
        public void Answer(Player player, int index, bool accept)
        {
            GuildSysInfo apply = SysInfos.Find(s => s.index == index && s.type == GuildContentType.APPLY);
            if (apply == null || Rights(player).CanAccept != 1)
            {
                Error(player, apply == null ? ErrorCodeGuild.APPLY_FAIL : ErrorCodeGuild.NOT_AUTH);
                return;
            }
            Player applicant = _server.PlayerById(int.Parse(apply.pId));
            SysInfos.Remove(apply);
            if (accept && (applicant.Guild != null || Members.Count >= T.Config("Guild_Max_Member")))
            {
                Error(player, ErrorCodeGuild.GUILD_ADD);
                return;
            }
            if (accept)
            {
                Add(applicant, GuildMemberLv.MEMNBER);
                Push(MsgCmdDef.MSGID_S2C_GUILD_RATIFY, new S2CGuildAccept { index = index, sysInfo = Sys(GuildContentType.RATIFY, player, applicant) });
                Online();
            }
            else
            {
                Push(MsgCmdDef.MSGID_S2C_GUILD_REFUSE, new S2CGuildRejects { index = index, sysInfo = Sys(GuildContentType.REFUSE, player, applicant) });
            }
        }

        public void Chat(Player player, string text)
        {
            GuildChat chat = new GuildChat { index = ++_lastIndex, type = GuildContentType.CHAT, pId = player.PId, name = player.Name, memberLv = player.GuildLv, content = text ?? string.Empty, time = Player.Now };
            Chats.Add(chat);
            Push(MsgCmdDef.MSGID_S2C_GUILD_CHAT, new S2CGuildChat { chat = chat });
        }

        /// <summary>
        /// 5003: asks for copies of a card of rarity 1 or 2 that the player has, at most
        /// Guild_Daily_Request_Times a day and Guild_CardRequest_CD seconds apart; it takes the place of
        /// the player's last request. The arena's RequireCommon/RareDonation copies in all, its
        /// Common/RareDonation from each donor.
        /// </summary>
        public void RequestCard(Player player, int cardTId)
        {
            GuildDaily daily = player.GuildDaily;
            TD_CardsData row = T.Card(cardTId);
            CardInfo card = row == null ? null : player.Cards.Find(c => c.cardId == row.CardGroupID);
            if (card == null || row.Rarity > 2)
            {
                Error(player, ErrorCodeGuild.REQCARD_FAIL);
                return;
            }
            if (daily.reqCardNum >= T.Config("Guild_Daily_Request_Times"))
            {
                Error(player, ErrorCodeGuild.REQCARD_NUM);
                return;
            }
            if (daily.reqCardTime > 0 && Player.Now < daily.reqCardTime + T.Config("Guild_CardRequest_CD"))
            {
                Error(player, ErrorCodeGuild.REQCARD_TIME);
                return;
            }
            Requests.RemoveAll(r => r.pId == player.PId);
            TD_CompetitiveLevelData arena = T.Arena(player.Arena);
            bool common = row.Rarity == 1;
            GuildReqCard request = new GuildReqCard
            {
                index = ++_lastIndex, type = GuildContentType.REQ_CARD, pId = player.PId, name = player.Name, cardId = card.cardId, cardTId = card.cardTId, time = Player.Now,
                obtainMax = common ? arena.RequireCommonDonation : arena.RequireRareDonation, limitCount = common ? arena.CommonDonation : arena.RareDonation,
            };
            Requests.Add(request);
            daily.reqCardNum++;
            daily.reqCardTime = Player.Now;
            Push(MsgCmdDef.MSGID_S2C_GUILD_REQ_CARD, new S2CGuildReqCard { reqCard = request, daily = daily });
        }

        /// <summary>
        /// 5004: one copy of the requested card from the donor to the asker, within the request's copies,
        /// the donor's share of it, the donor's daily points (the arena's DailyDonationCapacityLimit) and
        /// not within Guild_Don_CD_AfterLeave of the donor's last leave; the donor gets the rarity row's
        /// DonateGold, DonateExp and DonatePoint. A request that has all its copies goes.
        /// </summary>
        public void Donate(Player player, int index)
        {
            GuildReqCard request = Requests.Find(r => r.index == index);
            CardInfo card = request == null ? null : player.Cards.Find(c => c.cardId == request.cardId);
            Player asker = request == null ? null : Members.Find(m => m.PId == request.pId);
            GuildDaily daily = player.GuildDaily;
            if (asker == null || asker == player || For(request, player.PId).donateNum >= request.limitCount || request.obtainNum >= request.obtainMax)
            {
                Error(player, ErrorCodeGuild.DONATE_NUM);
                return;
            }
            if (card == null || card.cardNum < 1)
            {
                Error(player, ErrorCodeGuild.DONATE_CARD_NUM);
                return;
            }
            if (Player.Now < daily.leavelTime + T.Config("Guild_Don_CD_AfterLeave"))
            {
                Error(player, ErrorCodeGuild.LEAVE_TIME);
                return;
            }
            TD_RarityData rarity = T.Rarity(T.Card(card.cardTId).Rarity, card.cardLv);
            if (daily.donated + rarity.DonatePoint > T.Arena(player.Arena).DailyDonationCapacityLimit)
            {
                Error(player, ErrorCodeGuild.DONATE_SUM);
                return;
            }
            card.cardNum--;
            Drops.GiveCard(asker, request.cardTId, 1);
            player.Gold += rarity.DonateGold;
            player.AddExp(rarity.DonateExp);
            daily.donated += rarity.DonatePoint;
            player.DonatedCards++;
            request.obtainNum++;
            if (!_donors.ContainsKey(index))
            {
                _donors[index] = new Dictionary<int, int>();
            }
            _donors[index][player.PId] = For(request, player.PId).donateNum + 1;
            Push(MsgCmdDef.MSGID_S2C_GUILD_DONATE_CARD, new S2CGuildDonateCard { reqCard = For(request, player.PId), donateId = player.PId, donateName = player.Name });
            // The donation log of both: the donor's donation, the asker's request.
            DonateCardLog log = new DonateCardLog
            {
                pId = player.PId, name = player.Name, targetName = asker.Name, cardTId = request.cardTId, donateNum = _donors[index][player.PId],
                obtainNum = request.obtainNum, obtainMax = request.obtainMax, time = Player.Now,
            };
            player.DonateLog.Add(log);
            asker.DonateLog.Add(log);
            player.Push(MsgCmdDef.MSGID_S2C_GUILD_DAILY, new S2CGuildDonateCardDaily { daily = daily });
            if (request.obtainNum >= request.obtainMax)
            {
                Requests.Remove(request);
            }
        }

        /// <summary>
        /// 5009: the emblem, description, join type and required trophies, by a member with CanChangeSetting.
        /// </summary>
        public void Set(Player player, GuildInfoSet info)
        {
            if (Rights(player).CanChangeSetting != 1)
            {
                Error(player, ErrorCodeGuild.NOT_AUTH);
                return;
            }
            Icon = info.icon;
            Des = info.des ?? string.Empty;
            Type = info.type;
            ReqTrophies = info.reqTrophies;
            Push(MsgCmdDef.MSGID_S2C_GUILD_CHANGE, new S2CGuildSet { info = info });
        }

        /// <summary>
        /// 5010/5011/5012: a member promoted, demoted or kicked by one whose rank row allows it for the
        /// member's rank (CanPromote, CanDemote: the ranks listed; CanKick and the member's CanBeKicked).
        /// Promoting to leader makes the leader a co-leader (sysInfoOptional).
        /// </summary>
        public void ChangeRank(Player player, int pId, GuildContentType type)
        {
            Player target = Members.Find(m => m.PId == pId);
            TD_GuildData rights = Rights(player);
            string rank = target == null ? string.Empty : ((int)target.GuildLv).ToString();
            bool allowed = target != null && target != player && (type == GuildContentType.PROMOTE ? rights.CanPromote.Contains(rank)
                : type == GuildContentType.DEMOTE ? rights.CanDemote.Contains(rank) && target.GuildLv < GuildMemberLv.MEMNBER
                : rights.CanKick == 1 && Rights(target).CanBeKicked == 1);
            if (!allowed)
            {
                Error(player, ErrorCodeGuild.NOT_AUTH);
                return;
            }
            S2CGuildMemberLvChange change = new S2CGuildMemberLvChange();
            MsgCmdDef id = MsgCmdDef.MSGID_S2C_GUILD_KICK;
            if (type == GuildContentType.PROMOTE)
            {
                id = MsgCmdDef.MSGID_S2C_GUILD_PROMOTE;
                if (target.GuildLv == GuildMemberLv.CO_LEADER)
                {
                    player.GuildLv = GuildMemberLv.CO_LEADER;
                    change.sysInfoOptional = Sys(GuildContentType.DEMOTE, player, player);
                }
                target.GuildLv--;
            }
            else if (type == GuildContentType.DEMOTE)
            {
                id = MsgCmdDef.MSGID_S2C_GUILD_DEMOTE;
                target.GuildLv++;
            }
            change.sysInfo = Sys(type, player, target);
            Push(id, change);
            if (type == GuildContentType.KICK)
            {
                Remove(target);
            }
        }

        /// <summary>
        /// 5013: the member leaves; when the leader leaves, the next member by rank then trophies leads.
        /// </summary>
        public void Leave(Player player)
        {
            S2CGuildLeave leave = new S2CGuildLeave();
            leave.sysInfo.Add(Sys(GuildContentType.LEAVE, player, null));
            if (player.GuildLv == GuildMemberLv.LEADER && Members.Count > 1)
            {
                Player leader = Members.Where(m => m != player).OrderBy(m => m.GuildLv).ThenByDescending(m => m.Trophy).First();
                leader.GuildLv = GuildMemberLv.LEADER;
                leave.sysInfo.Add(Sys(GuildContentType.CURRENT_LEADER, leader, null));
                leave.leaderPId = leader.PId;
            }
            Push(MsgCmdDef.MSGID_S2C_GUILD_LEAVE, leave);
            Remove(player);
        }

        /// <summary>
        /// 5016: a friendly battle asked for, one at a time a member.
        /// </summary>
        public void AskFight(Player player, string content)
        {
            if (FightReqs.Exists(f => f.pId == player.PId))
            {
                Error(player, ErrorCodeGuild.FIGHT_REQ_ALREADY);
                return;
            }
            GuildFightReqInfo ask = new GuildFightReqInfo { index = ++_lastIndex, type = GuildContentType.FIGHT_REQ, pId = player.PId, name = player.Name, trophy = player.Trophy, content = content ?? string.Empty, time = Player.Now };
            FightReqs.Add(ask);
            Push(MsgCmdDef.MSGID_S2C_GUILD_FIGHT_REQ, new S2CGuildFightReq { fightReq = ask });
        }

        /// <summary>
        /// 5017: the asker takes the ask back.
        /// </summary>
        public void CancelFight(Player player, int index)
        {
            if (FightReqs.RemoveAll(f => f.index == index && f.pId == player.PId) == 0)
            {
                Error(player, ErrorCodeGuild.FIGHT_REQ_FAIL);
                return;
            }
            Push(MsgCmdDef.MSGID_S2C_GUILD_FIGHT_CANCEL, new S2CGuildFightCancel { index = index });
        }

        /// <summary>
        /// 5018: another member takes the ask: the entry becomes the fight (same index), and a battle of
        /// type 2 starts on the gate, the asker on side 1; its end changes the entry to the result.
        /// </summary>
        public Match AcceptFight(Player player, int index)
        {
            GuildFightReqInfo ask = FightReqs.Find(f => f.index == index);
            Player asker = ask == null ? null : Members.Find(m => m.PId == ask.pId);
            if (asker == null || asker == player || asker.Match != null || player.Match != null)
            {
                Error(player, ErrorCodeGuild.FIGHT_REQ_FAIL);
                return null;
            }
            FightReqs.Remove(ask);
            Match match = new Match(_server, 2, asker.Arena, new[]
            {
                new Match.Side { Player = asker, Info = Fighter(asker, 1) },
                new Match.Side { Player = player, Info = Fighter(player, 2) },
            });
            GuildFightInfo fight = new GuildFightInfo { index = index, type = GuildContentType.FIGHT, record = new RecordTitleData { id = "guild_" + Id + "_" + index, stamp = Player.Now }, time = Player.Now };
            fight.record.fighters.AddRange(match.Sides.Select(Match.Fighter));
            Fights.Add(fight);
            Push(MsgCmdDef.MSGID_S2C_GUILD_FIGHT_START, new S2CGuildFight { fightInfo = fight, delIndex = index });
            match.OnFinish = fighters =>
            {
                fight.type = GuildContentType.FIGHT_FINISH;
                fight.record.fighters.Clear();
                fight.record.fighters.AddRange(fighters);
                Push(MsgCmdDef.MSGID_S2C_GUILD_FIGHT_FINISH, new S2CGuildFight { fightInfo = fight, delIndex = index });
            };
            return match;
        }

        /// <summary>
        /// A member as a battle character of the guild.
        /// </summary>
        public GameChaData Fighter(Player player, int side)
        {
            GameChaData info = Match.Character(player, side);
            info.guildid = Id;
            info.guildname = Name;
            info.guildicon = Icon;
            return info;
        }

        /// <summary>
        /// 5015: a battle record shared with the guild, once each record.
        /// </summary>
        public void Share(Player player, RecordTitleData record, string content)
        {
            if (record == null || Videos.Exists(v => v.record.id == record.id))
            {
                Error(player, ErrorCodeGuild.VIDE_ALREADY);
                return;
            }
            GuildVideoShareInfo video = new GuildVideoShareInfo { index = ++_lastIndex, type = GuildContentType.VIDEO, pId = player.PId, name = player.Name, shareContent = content ?? string.Empty, record = record, time = Player.Now };
            Videos.Add(video);
            Push(MsgCmdDef.MSGID_S2C_GUILD_VIDEO_SHARE, new S2CGuildVideoShare { videoShareInfo = video, delIndex = -1 });
        }
    }
}
