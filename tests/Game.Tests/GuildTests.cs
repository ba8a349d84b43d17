/*
 * Drives the guild flows end to end through the client's boards, while the other members and some
 * guild actions are set up directly on the server's objects. Session.Do performs a click or an
 * input and waits for a condition; Session.RunUntil only waits. Every change to server objects is
 * made under a lock on Session.Server. Each test undoes what it changed (guild membership, level,
 * donation log, records, mails), so later tests in the shared session start from the same state.
 */
using System.Linq;
using DortaZo;
using GameServer;
using Xunit;

/// <summary>
/// Job 10, the guild: create, chat, a member's card request and the donation, a friendly battle, leave;
/// a shared battle, the create board's tips, an invitation both ways and the guild mail. The other members
/// are players on the server, driven there.
/// </summary>
public class GuildTests
{
    private static bool Active(string name)
    {
        // A path counts as shown when Program.FindActive finds an active object for it.
        return Program.FindActive(name) != null;
    }

    private static GameServer.Player Member(string name)
    {
        // Members are keyed by a fixed token prefix plus the name. Every call resets the name and
        // sets gold to 5000.
        GameServer.Player player = Session.Server.GetPlayer("token-guild-" + name);
        player.Name = name;
        player.Gold = 5000;
        return player;
    }

    private static Guild Create(GameServer.Player leader, string name, GuildType type = GuildType.OPEN)
    {
        // A successful create answers with S2CGuildInfo, and the new guild is then read from the
        // leader.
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
        // Waiting for the lobby's gold label to show the value ensures the client has applied the
        // new properties before the next step reads them.
        Assert.True(Session.RunUntil(() => Session.Text("_goldLabel") == gold.ToString()));
    }

    private static CardInfo Common(GameServer.Player player)
    {
        // The first card of rarity 1 in the player's list, or null if there is none.
        return player.Cards.Find(c => Tables.Instance.Card(c.cardTId).Rarity == 1);
    }

    [Fact]
    public void CreateChatDonateToAMembersRequestPlayAFriendlyBattleAndLeave()
    {
        Session.EnsureLobby();
        GameServer.Player me = Session.Player;
        int level = me.Level;
        // The level is raised to at least 2 for this test and put back at its end.
        ActivityLogTests.SetLevel(System.Math.Max(level, 2));
        SetGold(1500);
        Session.Do("click _guildBtn", () => Active("Guild_RecommandBoard(Clone)"));
        Session.Do("click CreateArea/CreateBtn", () => Active("Guild_CreateSettingBoard(Clone)"));
        Program.Run("input InputGuildName Testers");
        // Trace: gold was set to 1500, and once the guild exists the label and the server both
        // show 500, so creation costs 1000 here.
        Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CreateBtn", () => Session.Text("lb_guildName") == "Testers" && Session.Text("_goldLabel") == "500");
        Assert.Equal(500, me.Gold);
        Session.Do("input input_speak hi all", () => Session.Text("talkSample(Clone)/lb_context") == "hi all");

        GameServer.Player bob = Member("bob");
        CardInfo card = Common(me);
        // copies is bob's count of the same card before the donation, used to check he gains
        // exactly one.
        int mine = 5, copies = bob.Cards.Find(c => c.cardId == card.cardId).cardNum;
        lock (Session.Server)
        {
            card.cardNum = mine;
        }
        // The tester's count of the card is forced to 5 on the server, then the client refetches
        // all cards and waits until it sees 5.
        HttpProtocol.Send_C2SCardAll();
        Assert.True(Session.RunUntil(() => GameMgr.Instance.GetCardData(card.cardId).Number == mine));
        lock (Session.Server)
        {
            me.Guild.Apply(bob);
            // bob joins first, then asks for the card, so the chat shows his join line and a
            // request row.
            me.Guild.RequestCard(bob, card.cardTId);
        }
        Assert.True(Session.RunUntil(() => Session.Text("personnelSample(Clone)/lb_text") == "bob加入了部落" && Active("requestSample(Clone)")));
        // One donation moves the request to 1/10, raises gold from 500 to 505, gives bob one copy
        // and leaves the tester with 4.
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
        // The log line names the card and the quantity, followed by the request's new progress.
        Assert.Contains(GameMgr.Instance.GetCardData(card.cardId).TCardName + "[-] x1 (1/10)", Session.Text(line));
        Session.Do("click ActivityLogBoard(Clone)/_closeBtn", () => !UIMgr.IsOpen(UIBoardType.ActivityLogBoard));
        Session.Do("click _guildBtn", () => Active("GuildChatBoard(Clone)"));

        // bob asks for a friendly battle; the tester takes it (after a training battle, say): a battle of
        // type 2, which moves no trophies.
        int trophies = me.Trophy;
        // The type is set to PVE beforehand, so reading PVP later shows the friendly battle itself
        // set the battle type.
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
        // The match must have started before bob is marked ready.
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
        // Trophies are unchanged after the friendly battle.
        Assert.Equal(trophies, me.Trophy);
        // bob asked for the battle, so he is in the owner slot and the tester in the guest slot.
        Session.Do("click fri/btn_info", () => Session.Text("VersusResultBoard(Clone)/_guestSlot/_iconCompList/Name") == "tester");
        Assert.Equal("bob", Session.Text("VersusResultBoard(Clone)/_ownerSlot/_iconCompList/Name"));
        Session.Do("click VersusResultBoard(Clone)/btn_close", () => !UIMgr.IsOpen(UIBoardType.VersusResultBoard));

        Session.Do("click btn_guildInfo", () => Active("Guild_InfoBoard(Clone)/Root/BtnArea/QuitBtn"));
        Session.Do("click QuitBtn", () => Active("MessageBoard(Clone)/_confirmBtn"));
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => !UIMgr.IsOpen(UIBoardType.GuildChatBoard) && !UIMgr.IsOpen(UIBoardType.Guild_InfoBoard));
        // Waiting for the HTTP queue to drain makes sure the leave has reached the server before
        // its state is checked.
        Session.RunUntil(HttpMessageManager.IsHttpMsgEmpty);
        Assert.Null(me.Guild);
        // When the leader leaves, the remaining member bob becomes leader.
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
        // The tester joins through the client's GuildManager, and the test waits until the
        // client's stored guild ID matches.
        SingletonObserver<GuildManager>.Instance.TryToJoinGuild(guild.Id);
        Assert.True(Session.RunUntil(() => GameMgr.Instance.QueryInt(DataType.GuildID_I) == guild.Id));
        // The battle is added with 3 as its first value; that value is what the owner's Crowns
        // later shows.
        ActivityLogTests.AddBattle(3, 0, 30, "shared-bot");
        HttpProtocol.Send_C2SRecordTitleData();
        Session.Do("click _subMenuBtn", () => Active("LobbySubMenuBoard(Clone)/_activityBtn"));
        Session.Do("click LobbySubMenuBoard(Clone)/_activityBtn", () => ActivityLogTests.RowNumber("shared-bot") > 0);
        // A '#' and a row number in the path pick that row of the log list, the same way the Mail
        // helper picks mail rows.
        Session.Do("click _logItemRoot/_template(Clone)/btn_share#" + ActivityLogTests.RowNumber("shared-bot"), () => Active("VideoShareBoard(Clone)/input_content"));
        Program.Run("input input_content good game");
        Session.Do("click VideoShareBoard(Clone)/btn_share", () => !UIMgr.IsOpen(UIBoardType.VideoShareBoard));
        Session.Do("click ActivityLogBoard(Clone)/_closeBtn", () => !UIMgr.IsOpen(UIBoardType.ActivityLogBoard));
        // The shared battle appears in the guild chat as a video row carrying the text typed when
        // sharing.
        Session.Do("click _guildBtn", () => Session.Text("videoSample(Clone)/sb_main/_iconCompList/Desc") == "good game");
        Assert.Equal("shared-bot", Session.Text("videoSample(Clone)/_enemySlot/_iconCompList/Name"));
        Session.Do("click videoSample(Clone)/btn_info", () => Session.Text("VersusResultBoard(Clone)/_guestSlot/_iconCompList/Name") == "shared-bot");
        Assert.Equal("3", Session.Text("VersusResultBoard(Clone)/_ownerSlot/_iconCompList/Crowns"));
        Session.Do("click VersusResultBoard(Clone)/btn_close", () => !UIMgr.IsOpen(UIBoardType.VersusResultBoard));
        Session.Do("click btn_close", () => !UIMgr.IsOpen(UIBoardType.GuildChatBoard));
        lock (Session.Server)
        {
            guild.Leave(me);
            // Besides leaving, the tester's leave time is reset to 0 and the added record is
            // removed, so later tests see neither.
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
        // With no name typed, the create button only shows the empty-name tip.
        Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CreateBtn", () => Session.Text("_tipsLabel") == "部落名称不能为空，也不能有空格");
        Program.Run("input InputGuildName Li");
        // The two-letter name Li gets the minimum-length tip.
        Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CreateBtn", () => Session.Text("_tipsLabel") == "部落名称至少3个字");
        SetGold(999);
        Program.Run("input InputGuildName Lions");
        // With a valid name, gold one below the 1000 spent on creation earlier gives the
        // not-enough-gold tip, and the board stays open.
        Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CreateBtn", () => Session.Text("_tipsLabel") == "金币不足");
        Assert.True(UIMgr.IsOpen(UIBoardType.Guild_CreateSettingBoard));
        Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CloseBtn", () => !UIMgr.IsOpen(UIBoardType.Guild_CreateSettingBoard));
        Session.Do("click CloseArea/CloseBtn", () => !UIMgr.IsOpen(UIBoardType.Guild_RecommandBoard));
        Assert.Null(Session.Player.Guild);
    }

    [Fact]
    public void AnAgreedInvitationMailJoinsAndACoLeaderInvitesFromTheRankingsAndMailsEachMember()
    {
        Session.EnsureLobby();
        GameServer.Player me = Session.Player, lead = Member("inv-lead"), guest = Member("inv-guest");
        Guild guild;
        lock (Session.Server)
        {
            guild = Create(lead, "Hosts");
            // Inviting the tester from the server puts an invitation mail in the tester's mailbox.
            guild.Invite(lead, me);
        }
        Session.Do("click _subMenuBtn", () => Active("_mailBtn"));
        // The invitation row is found by its localised title, and its sender shows the localised
        // guild-name text.
        Session.Do("click _mailBtn", () => Session.Text("_mailItemTemplate(Clone)/_simpleSlot/_iconCompList/From#" + Mail("MailInvite_Title")) == "GuildInfo_Name".ToLanguage());
        Program.Run("click _mailItemTemplate(Clone)#" + Mail("MailInvite_Title"));
        // Agreeing joins the guild, and the mail leaves the list, so Mail returns 0.
        Session.Do("click _detailItem/_rightBtn#" + Mail("MailInvite_Title"), () => me.Guild == guild && Mail("MailInvite_Title") == 0);
        Session.Do("click _closeBtns/CloseBtn", () => !Active("MailBoard(Clone)"));
        Session.Do("click _returnLobbyBtn", () => !Active("LobbySubMenuBoard(Clone)"));
        lock (Session.Server)
        {
            guild.ChangeRank(lead, me.PId, GuildContentType.PROMOTE);
            // Two promotions take the tester from the joining rank to CO_LEADER, which the next
            // assertion checks.
            guild.ChangeRank(lead, me.PId, GuildContentType.PROMOTE);
        }
        Assert.Equal(GuildMemberLv.CO_LEADER, me.GuildLv);

        // A guildless player's profile, from the rankings, invites him.
        Session.Do("click _subMenuBtn", () => Active("_rankingBtn"));
        Session.Do("click _rankingBtn", () => RankingTests.Row("inv-guest") > 0);
        // The profile opened from a ranking row of a guildless player shows an invite button to
        // the co-leader.
        Session.Do("click _playerListRoot/Row" + RankingTests.Row("inv-guest"), () => Session.Text("PlayerProfileBoard(Clone)/_playerNameLabel") == "inv-guest" && Active("_guildBtnArea/_inviteBtn"));
        Session.Do("click _inviteBtn", () => Active("MessageBoard(Clone)/_confirmBtn"));
        // Confirming sends the guest an invitation mail carrying this guild's ID.
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => guest.Mails.Exists(m => m.mailType == MailType.InviteMail && m.familyId == guild.Id));
        Session.Do("click PlayerProfileBoard(Clone)/_closeBtn", () => !Active("PlayerProfileBoard(Clone)"));
        Session.Do("click RankingBoard(Clone)/_closeBtn", () => !Active("RankingBoard(Clone)"));

        // The guild's mail reaches each member.
        Session.Do("click _guildBtn", () => Active("GuildChatBoard(Clone)"));
        Session.Do("click btn_guildInfo", () => Active("Guild_InfoBoard(Clone)/Root/BtnArea/MessageBtn"));
        Session.Do("click MessageBtn", () => Active("Guild_SendMailBoard(Clone)"));
        Program.Run("input TitleInput War");
        Program.Run("input ContentInput At noon");
        // The group mail reaches both the tester and the leader.
        Session.Do("click Guild_SendMailBoard(Clone)/Root/SendBtn", () => new[] { me, lead }.All(p => p.Mails.Exists(m => m.mailType == MailType.GroupMail && m.title == "War")));
        lock (Session.Server)
        {
            guild.Leave(me);
            me.GuildDaily.leavelTime = 0;
            me.Mails.RemoveAll(m => m.title == "War");
        }
        Assert.True(Session.RunUntil(() => GameMgr.Instance.QueryInt(DataType.GuildID_I) == 0));
        Session.EnsureLobby();
    }

    /// <summary>
    /// The number of the mail board's row whose title is the text of the key, 0 if none.
    /// </summary>
    private static int Mail(string titleKey)
    {
        // Rows are numbered from 1 and scanned until the first number with no active row. Each
        // title is compared with the key's localised text.
        for (int i = 1; Active("_mailItemTemplate(Clone)#" + i); i++)
        {
            if (Session.Text("_mailItemTemplate(Clone)/_simpleSlot/_iconCompList/Title#" + i) == titleKey.ToLanguage())
            {
                return i;
            }
        }
        return 0;
    }
}
