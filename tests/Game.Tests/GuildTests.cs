using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DortaZo;
using GameServer;
using Xunit;

/// <summary>
/// Job 10, the guild: create, chat, a member's card request and the donation, a friendly battle, leave;
/// then the server's guild rules (names and gold, ranks, requests and donations, applications, friendly
/// battles). The second member is a player on the server, driven there.
/// </summary>
public class GuildTests
{
    private static bool Active(string name)
    {
        return Program.FindActive(name) != null;
    }

    private static GameServer.Player Member(string name)
    {
        GameServer.Player player = Session.Server.GetPlayer("token-guild-" + name);
        player.Name = name;
        player.Gold = 5000;
        return player;
    }

    private static Guild Create(GameServer.Player leader, string name, GuildType type = GuildType.OPEN)
    {
        Assert.IsType<S2CGuildInfo>(Guild.Create(Session.Server, leader, new C2SGuildCreate { name = name, type = type }));
        return leader.Guild;
    }

    /// <summary>
    /// Sets the tester's gold on the server; the client fetches its properties again.
    /// </summary>
    private static void SetGold(int gold)
    {
        Session.Player.Gold = gold;
        HttpProtocol.Send_C2SPlayerProperty();
        Assert.True(Session.RunUntil(() => Session.Text("_goldLabel") == gold.ToString()));
    }

    private static CardInfo Common(GameServer.Player player)
    {
        return player.Cards.Find(c => Tables.Instance.Card(c.cardTId).Rarity == 1);
    }

    [Fact]
    public void CreateChatDonateToAMembersRequestPlayAFriendlyBattleAndLeave()
    {
        Session.EnsureLobby();
        GameServer.Player me = Session.Player;
        int level = me.Level;
        ActivityLogTests.SetLevel(System.Math.Max(level, 2));
        SetGold(1500);
        Session.Do("click _guildBtn", () => Active("Guild_RecommandBoard(Clone)"));
        Session.Do("click CreateArea/CreateBtn", () => Active("Guild_CreateSettingBoard(Clone)"));
        Program.Run("input InputGuildName Testers");
        Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CreateBtn", () => Session.Text("lb_guildName") == "Testers" && Session.Text("_goldLabel") == "500");
        Assert.Equal(500, me.Gold);
        Session.Do("input input_speak hi all", () => Session.Text("talkSample(Clone)/lb_context") == "hi all");

        GameServer.Player bob = Member("bob");
        CardInfo card = Common(me);
        int mine = 5, copies = bob.Cards.Find(c => c.cardId == card.cardId).cardNum;
        lock (Session.Server)
        {
            card.cardNum = mine;
        }
        HttpProtocol.Send_C2SCardAll();
        Assert.True(Session.RunUntil(() => GameMgr.Instance.GetCardData(card.cardId).Number == mine));
        lock (Session.Server)
        {
            me.Guild.Apply(bob);
            me.Guild.RequestCard(bob, card.cardTId);
        }
        Assert.True(Session.RunUntil(() => Session.Text("personnelSample(Clone)/lb_text") == "bob加入了部落" && Active("requestSample(Clone)")));
        Session.Do("click requestSample(Clone)/btn_donation", () => Session.Text("requestSample(Clone)/lb_gotCount") == "1/10" && Session.Text("_goldLabel") == "505");
        Assert.Equal(copies + 1, bob.Cards.Find(c => c.cardId == card.cardId).cardNum);
        Assert.Equal(mine - 1, card.cardNum);
        // The activity log's donation tab shows it.
        Session.Do("click btn_close", () => !UIMgr.IsOpen(UIBoardType.GuildChatBoard));
        Session.Do("click _subMenuBtn", () => Active("LobbySubMenuBoard(Clone)/_activityBtn"));
        Session.Do("click LobbySubMenuBoard(Clone)/_activityBtn", () => Active("DonationTab"));
        string line = "_allItemRoot/_template(Clone)/_contentRoot/_template(Clone)/_contentLabel";
        Session.Do("click DonationTab", () => Active(line));
        Assert.Contains("向 bob 捐赠了", Session.Text(line));
        Assert.Contains(GameMgr.Instance.GetCardData(card.cardId).TCardName + "[-] x1 (1/10)", Session.Text(line));
        Session.Do("click ActivityLogBoard(Clone)/_closeBtn", () => !UIMgr.IsOpen(UIBoardType.ActivityLogBoard));
        Session.Do("click _guildBtn", () => Active("GuildChatBoard(Clone)"));

        // bob asks for a friendly battle; the tester takes it (after a training battle, say): a battle of
        // type 2, which moves no trophies.
        int trophies = me.Trophy;
        BattleManager.BType = BattleType.PVE;
        lock (Session.Server)
        {
            me.Guild.AskFight(bob, "come on");
        }
        Assert.True(Session.RunUntil(() => Active("FriendlySet/btn_battle")));
        Session.Do("click FriendlySet/btn_battle", () => me.Match != null);
        Match match = me.Match;
        lock (Session.Server)
        {
            match.Countdown = 6000;
        }
        Assert.True(Session.RunUntil(() => match.Started));
        lock (Session.Server)
        {
            match.Ready(bob);
        }
        Assert.True(Session.RunUntil(() => Session.Text("LeftArea/Root/EnemyName") == "bob"));
        Assert.Equal(BattleType.PVP, BattleManager.BType);
        Assert.True(Session.RunUntil(() => Active("BattleEndBoard(Clone)/_closeBtn")));
        Program.Run("click BattleEndBoard(Clone)/_closeBtn");
        // Back in the lobby, the guild board opens again with the battle's result.
        Assert.True(Session.RunUntil(() => Active("GuildChatBoard(Clone)") && Active("FriendlySet/fri")));
        Assert.Equal(trophies, me.Trophy);
        Session.Do("click fri/btn_info", () => Session.Text("VersusResultBoard(Clone)/_guestSlot/_iconCompList/Name") == "tester");
        Assert.Equal("bob", Session.Text("VersusResultBoard(Clone)/_ownerSlot/_iconCompList/Name"));
        Session.Do("click VersusResultBoard(Clone)/btn_close", () => !UIMgr.IsOpen(UIBoardType.VersusResultBoard));

        Session.Do("click btn_guildInfo", () => Active("Guild_InfoBoard(Clone)/Root/BtnArea/QuitBtn"));
        Session.Do("click QuitBtn", () => Active("MessageBoard(Clone)/_confirmBtn"));
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => !UIMgr.IsOpen(UIBoardType.GuildChatBoard) && !UIMgr.IsOpen(UIBoardType.Guild_InfoBoard));
        Session.RunUntil(HttpMessageManager.IsHttpMsgEmpty);
        Assert.Null(me.Guild);
        Assert.Equal(GuildMemberLv.LEADER, bob.GuildLv);
        Session.EnsureLobby();
        // The other tests find the tester's donation log empty and the level as it was.
        lock (Session.Server)
        {
            me.DonateLog.Clear();
        }
        ActivityLogTests.SetLevel(level);
    }

    [Fact]
    public void ABattleSharedFromTheLogShowsInTheGuildChatAndOpensTheVersusBoard()
    {
        Session.EnsureLobby();
        GameServer.Player me = Session.Player;
        int level = me.Level;
        ActivityLogTests.SetLevel(System.Math.Max(level, 2));
        Guild guild;
        lock (Session.Server)
        {
            guild = Create(Member("share-lead"), "Sharers");
        }
        SingletonObserver<GuildManager>.Instance.TryToJoinGuild(guild.Id);
        Assert.True(Session.RunUntil(() => GameMgr.Instance.QueryInt(DataType.GuildID_I) == guild.Id));
        ActivityLogTests.AddBattle(3, 0, 30, "shared-bot");
        HttpProtocol.Send_C2SRecordTitleData();
        Session.Do("click _subMenuBtn", () => Active("LobbySubMenuBoard(Clone)/_activityBtn"));
        Session.Do("click LobbySubMenuBoard(Clone)/_activityBtn", () => ActivityLogTests.RowNumber("shared-bot") > 0);
        Session.Do("click _logItemRoot/_template(Clone)/btn_share#" + ActivityLogTests.RowNumber("shared-bot"), () => Active("VideoShareBoard(Clone)/input_content"));
        Program.Run("input input_content good game");
        Session.Do("click VideoShareBoard(Clone)/btn_share", () => !UIMgr.IsOpen(UIBoardType.VideoShareBoard));
        Session.Do("click ActivityLogBoard(Clone)/_closeBtn", () => !UIMgr.IsOpen(UIBoardType.ActivityLogBoard));
        Session.Do("click _guildBtn", () => Session.Text("videoSample(Clone)/sb_main/_iconCompList/Desc") == "good game");
        Assert.Equal("shared-bot", Session.Text("videoSample(Clone)/_enemySlot/_iconCompList/Name"));
        Session.Do("click videoSample(Clone)/btn_info", () => Session.Text("VersusResultBoard(Clone)/_guestSlot/_iconCompList/Name") == "shared-bot");
        Assert.Equal("3", Session.Text("VersusResultBoard(Clone)/_ownerSlot/_iconCompList/Crowns"));
        Session.Do("click VersusResultBoard(Clone)/btn_close", () => !UIMgr.IsOpen(UIBoardType.VersusResultBoard));
        Session.Do("click btn_close", () => !UIMgr.IsOpen(UIBoardType.GuildChatBoard));
        lock (Session.Server)
        {
            guild.Leave(me);
            me.GuildDaily.leavelTime = 0;
            me.Records.RemoveAll(r => r.fighters[1].uname == "shared-bot");
        }
        Assert.True(Session.RunUntil(() => GameMgr.Instance.QueryInt(DataType.GuildID_I) == 0));
        ActivityLogTests.SetLevel(level);
    }

    [Fact]
    public void TheCreateBoardTipsAnEmptyOrShortNameAndTooLittleGold()
    {
        Session.EnsureLobby();
        SetGold(1000);
        Session.Do("click _guildBtn", () => Active("Guild_RecommandBoard(Clone)"));
        Session.Do("click CreateArea/CreateBtn", () => Active("Guild_CreateSettingBoard(Clone)"));
        Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CreateBtn", () => Session.Text("_tipsLabel") == "部落名称不能为空，也不能有空格");
        Program.Run("input InputGuildName Li");
        Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CreateBtn", () => Session.Text("_tipsLabel") == "部落名称至少3个字");
        SetGold(999);
        Program.Run("input InputGuildName Lions");
        Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CreateBtn", () => Session.Text("_tipsLabel") == "金币不足");
        Assert.True(UIMgr.IsOpen(UIBoardType.Guild_CreateSettingBoard));
        Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CloseBtn", () => !UIMgr.IsOpen(UIBoardType.Guild_CreateSettingBoard));
        Session.Do("click CloseArea/CloseBtn", () => !UIMgr.IsOpen(UIBoardType.Guild_RecommandBoard));
        Assert.Null(Session.Player.Guild);
    }

    [Fact]
    public void CreatingNeedsAFreeNameOfTheRightLengthAndTheGoldAndTheCreatorLeads()
    {
        GameServer.Player a = Member("create-a"), b = Member("create-b");
        lock (Session.Server)
        {
            Assert.Equal(ErrorCode.GUILD_NAME_LENGTH, Guild.Create(Session.Server, a, new C2SGuildCreate { name = "ab" }));
            Assert.Equal(ErrorCode.GUILD_NAME_LENGTH, Guild.Create(Session.Server, a, new C2SGuildCreate { name = new string('a', 16) }));
            Create(a, "Founders");
            Assert.Equal(ErrorCode.GUILD_FAIL, Guild.Create(Session.Server, b, new C2SGuildCreate { name = "Founders" }));
            b.Gold = 999;
            Assert.Equal(ErrorCode.GOLD_LACK, Guild.Create(Session.Server, b, new C2SGuildCreate { name = "Latecomers" }));
            Assert.Equal(ErrorCode.GUILD_FAIL, Guild.Create(Session.Server, a, new C2SGuildCreate { name = "Second" }));
        }
        Assert.Equal(999, b.Gold);
        Assert.Equal(4000, a.Gold);
        Assert.Equal(GuildMemberLv.LEADER, a.GuildLv);
        Assert.Equal(a.Guild.Id, a.GuildId);
    }

    [Fact]
    public void PromotingACoLeaderHandsOverTheLeadOnlyRightsCountAndTheLeadPassesByRank()
    {
        GameServer.Player a = Member("rank-a"), b = Member("rank-b"), c = Member("rank-c");
        lock (Session.Server)
        {
            Guild guild = Create(a, "Ranks");
            guild.Apply(b);
            guild.Apply(c);
            // A member may not kick, nor promote; nobody may kick the leader.
            guild.ChangeRank(c, b.PId, GuildContentType.KICK);
            guild.ChangeRank(c, b.PId, GuildContentType.PROMOTE);
            Assert.Equal(GuildMemberLv.MEMNBER, b.GuildLv);
            guild.ChangeRank(a, b.PId, GuildContentType.PROMOTE);
            guild.ChangeRank(a, b.PId, GuildContentType.PROMOTE);
            Assert.Equal(GuildMemberLv.CO_LEADER, b.GuildLv);
            guild.ChangeRank(a, b.PId, GuildContentType.PROMOTE);
            Assert.Equal(GuildMemberLv.LEADER, b.GuildLv);
            Assert.Equal(GuildMemberLv.CO_LEADER, a.GuildLv);
            guild.ChangeRank(a, b.PId, GuildContentType.KICK);
            Assert.Contains(b, guild.Members);
            guild.ChangeRank(b, a.PId, GuildContentType.DEMOTE);
            guild.ChangeRank(b, a.PId, GuildContentType.PROMOTE);
            Assert.Equal(GuildMemberLv.CO_LEADER, a.GuildLv);
            // The leader leaves: the co-leader leads, though the member has more trophies.
            c.Trophy = 500;
            guild.Leave(b);
            Assert.Equal(GuildMemberLv.LEADER, a.GuildLv);
            Assert.Equal(GuildMemberLv.MEMNBER, c.GuildLv);
            Assert.Equal(0, b.GuildId);
            guild.ChangeRank(a, c.PId, GuildContentType.KICK);
            Assert.Null(c.Guild);
            guild.Leave(a);
            Assert.DoesNotContain(guild, Session.Server.Guilds);
        }
    }

    [Fact]
    public void RequestsWaitTheirTimeDonationsKeepTheirLimitsAndAFullRequestGoes()
    {
        GameServer.Player a = Member("donate-a"), b = Member("donate-b"), c = Member("donate-c");
        lock (Session.Server)
        {
            Guild guild = Create(a, "Donors");
            guild.Apply(b);
            guild.Apply(c);
            CardInfo epic = b.Cards.Find(card => Tables.Instance.Card(card.cardTId).Rarity == 3);
            guild.RequestCard(b, epic.cardTId);
            Assert.Empty(guild.Requests);
            CardInfo asked = Common(b);
            guild.RequestCard(b, asked.cardTId);
            GuildReqCard request = guild.Requests[0];
            guild.RequestCard(b, b.Cards.FindLast(card => Tables.Instance.Card(card.cardTId).Rarity == 1).cardTId);
            Assert.Same(request, Assert.Single(guild.Requests));

            CardInfo given = a.Cards.Find(card => card.cardId == asked.cardId);
            given.cardNum = 10;
            int copies = asked.cardNum;
            guild.Donate(b, request.index);
            for (int i = 0; i < 9; i++)
            {
                guild.Donate(a, request.index);
            }
            // The arena's CommonDonation: 8 from one donor.
            Assert.Equal(8, request.obtainNum);
            Assert.Equal(2, given.cardNum);
            Assert.Equal(copies + 8, asked.cardNum);
            Assert.Equal(8, a.GuildDaily.donated);
            // Each donation in the log of both, the donor's own count on the request.
            Assert.Equal(8, a.DonateLog.Count);
            Assert.Same(a.DonateLog[7], b.DonateLog[7]);
            Assert.Equal(a.PId, a.DonateLog[7].pId);
            Assert.Equal(8, a.DonateLog[7].donateNum);

            // At the day's points, or within the wait after a leave, no donation.
            c.Cards.Find(card => card.cardId == asked.cardId).cardNum = 5;
            c.GuildDaily.donated = Tables.Instance.Arena(c.Arena).DailyDonationCapacityLimit;
            guild.Donate(c, request.index);
            c.GuildDaily.donated = 0;
            guild.Leave(c);
            guild.Apply(c);
            guild.Donate(c, request.index);
            Assert.Equal(8, request.obtainNum);

            request.obtainNum = request.obtainMax - 1;
            c.GuildDaily.leavelTime = 0;
            guild.Donate(c, request.index);
            Assert.Empty(guild.Requests);
        }
    }

    [Fact]
    public void AnInviteOnlyGuildTakesApplicationsThatOnlyARankWithTheRightAnswers()
    {
        GameServer.Player a = Member("apply-a"), b = Member("apply-b"), c = Member("apply-c");
        lock (Session.Server)
        {
            Guild guild = Create(a, "Gatekeepers", GuildType.INVITE);
            Assert.Equal(GuildType.INVITE, ((S2CGuildApply)guild.Apply(b)).result);
            guild.Apply(b);
            GuildSysInfo apply = Assert.Single(guild.SysInfos, s => s.type == GuildContentType.APPLY);
            Assert.Null(b.Guild);
            guild.Answer(a, apply.index, true);
            Assert.Same(guild, b.Guild);
            guild.Apply(c);
            apply = guild.SysInfos.Find(s => s.type == GuildContentType.APPLY);
            guild.Answer(b, apply.index, true);
            Assert.Null(c.Guild);
            guild.Answer(a, apply.index, false);
            Assert.Null(c.Guild);
            Assert.DoesNotContain(guild.SysInfos, s => s.type == GuildContentType.APPLY);
            Assert.Contains(guild.SysInfos, s => s.type == GuildContentType.REFUSE && s.targetPId == c.PId.ToString());
            // One index count for all the feed's entries, which the client keys by index.
            guild.Chat(a, "hello");
            List<int> indexes = guild.SysInfos.ConvertAll(s => s.index);
            indexes.Add(guild.Chats[0].index);
            Assert.Equal(indexes.Count, indexes.Distinct().Count());
        }
    }

    [Fact]
    public void AGuildMailReachesEachMemberAndAnAgreedInvitationJoins()
    {
        GameServer.Player a = Member("mail-a"), b = Member("mail-b"), c = Member("mail-c");
        lock (Session.Server)
        {
            Guild guild = Create(a, "Postmen");
            guild.Apply(b);
            // A member may not mail the guild.
            guild.Mail(b, "no", "no");
            guild.Mail(a, "War", "At noon");
            Assert.Equal(2, new[] { a, b }.Count(p => p.Mails.Exists(m => m.mailType == MailType.GroupMail && m.title == "War" && m.pushPerson == "mail-a")));
            Assert.DoesNotContain(b.Mails, m => m.title == "no");
            Assert.Equal(0, guild.Invite(b, c).result);
            Assert.Equal(1, guild.Invite(a, c).result);
            MailInfo invite = c.Mails.Find(m => m.mailType == MailType.InviteMail);
            Assert.Equal(guild.Id, invite.familyId);
            Assert.IsType<S2COperMail>(Guild.AnswerInvite(Session.Server, c, invite, true));
            Assert.Same(guild, c.Guild);
            Assert.DoesNotContain(invite, c.Mails);
        }
    }

    [Fact]
    public void AFriendlyBattleIsAskedOnceTakenByAnotherAndEndsWithItsResultAndNoTrophies()
    {
        GameServer.Player a = Member("fight-a"), b = Member("fight-b");
        Guild guild;
        Match match;
        lock (Session.Server)
        {
            guild = Create(a, "Sparring");
            guild.Apply(b);
            guild.AskFight(b, "one");
            guild.AskFight(b, "two");
            GuildFightReqInfo ask = Assert.Single(guild.FightReqs);
            Assert.Null(guild.AcceptFight(b, ask.index));
            match = guild.AcceptFight(a, ask.index);
            Assert.Empty(guild.FightReqs);
            Assert.Equal(2, match.Type);
            Assert.Equal(b.PId, match.Sides[0].Info.userid);
            match.Countdown = 0;
        }
        for (int i = 0; i < 500 && !match.Started; i++)
        {
            Thread.Sleep(10);
        }
        lock (Session.Server)
        {
            match.Ready(a);
            match.Ready(b);
        }
        for (int i = 0; i < 1000 && !match.Finished; i++)
        {
            Thread.Sleep(10);
        }
        GuildFightInfo fight = Assert.Single(guild.Fights);
        Assert.Equal(GuildContentType.FIGHT_FINISH, fight.type);
        Assert.Equal(2, fight.record.fighters.Count);
        Assert.Equal(0, a.Trophy + b.Trophy);
        Assert.Empty(a.Records);
        Assert.Null(b.Match);
    }
}
