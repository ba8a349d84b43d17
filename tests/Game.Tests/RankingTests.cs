using Xunit;

public class RankingTests
{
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
        Session.Do("click _rankingBtn", () => Session.Text("_playerListRoot/Row2/_playerNameLabel") == Session.Account);
        Assert.Equal("rival", Session.Text("_playerListRoot/Row1/_playerNameLabel"));
        Assert.Equal(rival.Trophy.ToString(), Session.Text("_playerListRoot/Row1/_cupLabel"));
        Assert.Null(Program.FindActive("_playerListRoot/Row1/_mySprite"));
        Assert.NotNull(Program.FindActive("_playerListRoot/Row2/_mySprite"));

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
