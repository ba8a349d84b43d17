using DortaZo;
using Xunit;

public class ActivityLogTests
{
    private const string Rows = "ActivityLogBoard(Clone)/_activityLogViewController/_logItemRoot/_template(Clone)";

    /// <summary>
    /// A battle as the gate records it, secondsAgo before now: the tester's and the bot's crowns.
    /// </summary>
    public static void AddBattle(int crowns, int enemyCrowns, int secondsAgo)
    {
        RecordTitleData record = new RecordTitleData { id = "test", stamp = GameServer.Player.Now - secondsAgo, gettropy = 30 * System.Math.Sign(crowns - enemyCrowns) };
        record.fighters.Add(new RecordUserData { userid = Session.Player.PId, uname = Session.Account, lv = 1, tropy = Session.Player.Trophy, winstar = crowns, guildname = "" });
        record.fighters.Add(new RecordUserData { userid = 0, uname = "bot", lv = 1, winstar = enemyCrowns, guildname = "", npcext = new RecordNpcExtData { heroid = 1 } });
        lock (Session.Server)
        {
            Session.Player.Records.Insert(0, record);
        }
    }

    private static void SetLevel(int level)
    {
        lock (Session.Server)
        {
            Session.Player.Level = level;
        }
        HttpProtocol.Send_C2SPlayerProperty();
        Assert.True(Session.RunUntil(() => Session.Text("_levelLabel") == level.ToString()));
    }

    [Fact]
    public void TheLogShowsEachBattleAsWonOrLostAndTheDonationTabIsEmpty()
    {
        Session.EnsureLobby();
        int level = Session.Player.Level;
        // The log opens at level 2; the lobby asks for the records on its way in, as after a battle.
        SetLevel(2);
        AddBattle(3, 1, 60);
        AddBattle(0, 1, 0);
        HttpProtocol.Send_C2SRecordTitleData();
        Session.Do("click _subMenuBtn", () => Program.FindActive("LobbySubMenuBoard(Clone)/_activityBtn") != null);
        Session.Do("click LobbySubMenuBoard(Clone)/_activityBtn", () => Program.FindActive(Rows + "#2") != null);
        Assert.Equal(NGUIText.EncodeColor("GENERAL_RESULT_DEFEAT".ToLanguage(), NGUIText.ParseColor("ff4b4b")), Session.Text(Rows + "/_winStateLabel"));
        Assert.Equal("bot", Session.Text(Rows + "/_enemySlot/_iconCompList/Name"));
        Assert.Equal("-30", Session.Text(Rows + "/_getTropyLabel"));
        UnityEngine.Transform won = Program.FindActive(Rows + "#2").transform;
        Assert.Equal(NGUIText.EncodeColor("GENERAL_RESULT_VICTORY".ToLanguage(), NGUIText.ParseColor("3cff5a")), won.Find("_winStateLabel").GetComponent<UILabel>().text);
        Assert.Equal("3", won.Find("_playerSlot/_iconCompList/Crowns").GetComponent<UILabel>().text);

        Session.Do("click DonationTab", () => Program.FindActive("DonationTab/_select") != null);
        Assert.NotNull(Program.FindActive("_cardLogViewController/_viewRoot/_allItemRoot"));
        Assert.Null(Program.FindActive("_allItemRoot/_template(Clone)"));
        Session.Do("click ActivityLogBoard(Clone)/_closeBtn", () => Program.FindActive("ActivityLogBoard(Clone)") == null);
        SetLevel(level);
    }
}
