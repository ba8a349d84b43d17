using DortaZo;
using Xunit;

public class ActivityLogTests
{
    private const string Rows = "ActivityLogBoard(Clone)/_activityLogViewController/_logItemRoot/_template(Clone)";

    /// <summary>
    /// A battle as the gate records it, secondsAgo before now: the tester's and the bot's crowns.
    /// </summary>
    public static void AddBattle(int crowns, int enemyCrowns, int secondsAgo, string enemy = "bot")
    {
        RecordTitleData record = new RecordTitleData { id = "test", stamp = GameServer.Player.Now - secondsAgo, gettropy = 30 * System.Math.Sign(crowns - enemyCrowns) };
        record.fighters.Add(new RecordUserData { userid = Session.Player.PId, uname = Session.Account, lv = 1, tropy = Session.Player.Trophy, winstar = crowns, guildname = "" });
        record.fighters.Add(new RecordUserData { userid = 0, uname = enemy, lv = 1, winstar = enemyCrowns, guildname = "", npcext = new RecordNpcExtData { heroid = 1 } });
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

    /// <summary>
    /// The log's row of the battle against that enemy.
    /// </summary>
    private static UnityEngine.Transform Row(string enemy)
    {
        for (int i = 1; Program.FindActive(Rows + "#" + i) != null; i++)
        {
            UnityEngine.Transform row = Program.FindActive(Rows + "#" + i).transform;
            if (row.Find("_enemySlot/_iconCompList/Name").GetComponent<UILabel>().text == enemy)
            {
                return row;
            }
        }
        return null;
    }

    private static string Text(UnityEngine.Transform row, string label)
    {
        return row.Find(label).GetComponent<UILabel>().text;
    }

    [Fact]
    public void TheLogShowsEachBattleAsWonOrLostAndTheDonationTabIsEmpty()
    {
        Session.EnsureLobby();
        int level = Session.Player.Level;
        // The log opens at level 2; the lobby asks for the records on its way in, as after a battle.
        SetLevel(System.Math.Max(level, 2));
        AddBattle(3, 1, 60, "log-won");
        AddBattle(0, 1, 0, "log-lost");
        HttpProtocol.Send_C2SRecordTitleData();
        Session.Do("click _subMenuBtn", () => Program.FindActive("LobbySubMenuBoard(Clone)/_activityBtn") != null);
        Session.Do("click LobbySubMenuBoard(Clone)/_activityBtn", () => Row("log-lost") != null && Row("log-won") != null);
        Assert.Equal(NGUIText.EncodeColor("GENERAL_RESULT_DEFEAT".ToLanguage(), NGUIText.ParseColor("ff4b4b")), Text(Row("log-lost"), "_winStateLabel"));
        Assert.Equal("-30", Text(Row("log-lost"), "_getTropyLabel"));
        Assert.Equal(NGUIText.EncodeColor("GENERAL_RESULT_VICTORY".ToLanguage(), NGUIText.ParseColor("3cff5a")), Text(Row("log-won"), "_winStateLabel"));
        Assert.Equal("3", Text(Row("log-won"), "_playerSlot/_iconCompList/Crowns"));

        Session.Do("click DonationTab", () => Program.FindActive("DonationTab/_select") != null);
        Assert.NotNull(Program.FindActive("_cardLogViewController/_viewRoot/_allItemRoot"));
        Assert.Null(Program.FindActive("_allItemRoot/_template(Clone)"));
        Session.Do("click ActivityLogBoard(Clone)/_closeBtn", () => Program.FindActive("ActivityLogBoard(Clone)") == null);
        SetLevel(level);
    }
}
