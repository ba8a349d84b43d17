using Xunit;

public class RankingTests
{
    /// <summary>
    /// The number of the player list's row that shows the player, 0 if none.
    /// </summary>
    private static int Row(string name)
    {
        for (int i = 1; Program.FindActive("_playerListRoot/Row" + i) != null; i++)
        {
            if (Session.Text("_playerListRoot/Row" + i + "/_playerNameLabel") == name)
            {
                return i;
            }
        }
        return 0;
    }

    [Fact]
    public void PlayersAreRankedByTrophiesWithTheOwnRowMarkedAndTheGuildTabListsGuilds()
    {
        Session.EnsureLobby();
        GameServer.Player rival = Session.Server.GetPlayer("token-ranking-rival");
        lock (Session.Server)
        {
            rival.Name = "rival";
            rival.Trophy = Session.Player.Trophy + 10;
            rival.GuildId = 7;
        }
        Session.Do("click _subMenuBtn", () => Program.FindActive("_rankingBtn") != null);
        Session.Do("click _rankingBtn", () => Row(Session.Account) > Row("rival") && Row("rival") > 0);
        UnityEngine.Transform rivalRow = Program.FindActive("_playerListRoot/Row" + Row("rival")).transform;
        Assert.Equal(rival.Trophy.ToString(), rivalRow.Find("_cupLabel").GetComponent<UILabel>().text);
        Assert.False(rivalRow.Find("_mySprite").gameObject.activeSelf);
        Assert.NotNull(Program.FindActive("_playerListRoot/Row" + Row(Session.Account) + "/_mySprite"));

        // A guild without a last-season rank shows no change.
        Session.Do("click GuildTab", () => Program.FindActive("_guildListRoot/Row1") != null);
        Assert.Equal("1/50", Session.Text("_guildListRoot/Row1/_familyNumLabel"));
        Assert.Null(Program.FindActive("_guildListRoot/Row1/_changeRankLabel"));
        Assert.Null(Program.FindActive("_guildListRoot/Row2"));

        Session.Do("click RankingBoard(Clone)/_closeBtn", () => Program.FindActive("RankingBoard(Clone)") == null);
        lock (Session.Server)
        {
            rival.GuildId = 0;
        }
    }
}
