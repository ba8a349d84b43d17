/*
 * Tests the ranking board. Under the server lock, a second server-side player gets 10 more
 * trophies than the tester, a guild and a one-card deck. The test then reads that player's row,
 * profile and guild row on the client through Row. At the end, the rival leaves the guild again.
 */
using System.Collections.Generic;
using Xunit;

public class RankingTests
{
    /// <summary>
    /// The number of the list's row that shows the name, 0 if none.
    /// </summary>
    internal static int Row(string name, string list = "_playerListRoot", string label = "_playerNameLabel")
    {
        // Scans Row1, Row2 and so on, and stops at the first row that isn't active, so the
        // numbering must have no gaps; the first match wins.
        for (int i = 1; Program.FindActive(list + "/Row" + i) != null; i++)
        {
            if (Session.Text(list + "/Row" + i + "/" + label) == name)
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
        DortaZo.CardInfo card;
        lock (Session.Server)
        {
            rival.Name = "rival";
            rival.Trophy = Session.Player.Trophy + 10;
            rival.Gold = 1000;
            GameServer.Guild.Create(Session.Server, rival, new DortaZo.C2SGuildCreate { name = "Rivals" });
            // The rival's deck: one card, eight times, whose cost is not the tester's team average.
            card = rival.Cards.Find(c => TD_CardsDataManage.Instance.GetTD_CardsData(c.cardTId).Cost.ToString("0.0") != LobbyCardBoardManager.Instance.CurrentTeamCost().ToString("0.0"));
            // Deck counts from 1, hence the - 1.
            List<int> deck = rival.Decks[rival.Deck - 1];
            for (int i = 0; i < deck.Count; i++)
            {
                deck[i] = card.cardId;
            }
        }
        Session.Do("click _subMenuBtn", () => Program.FindActive("_rankingBtn") != null);
        // Rows are listed by trophies, so the rival's extra 10 put his row above the tester's,
        // with a lower number.
        Session.Do("click _rankingBtn", () => Row(Session.Account) > Row("rival") && Row("rival") > 0);
        UnityEngine.Transform rivalRow = Program.FindActive("_playerListRoot/Row" + Row("rival")).transform;
        Assert.Equal(rival.Trophy.ToString(), rivalRow.Find("_cupLabel").GetComponent<UILabel>().text);
        Assert.Equal("Rivals", rivalRow.Find("_unionNameLabel").GetComponent<UILabel>().text);
        // Only the tester's own row has _mySprite active.
        Assert.False(rivalRow.Find("_mySprite").gameObject.activeSelf);
        Assert.NotNull(Program.FindActive("_playerListRoot/Row" + Row(Session.Account) + "/_mySprite"));

        // The rival's profile shows his deck's average cost.
        Session.Do("click _playerListRoot/Row" + Row("rival"), () => HttpMessageManager.IsHttpMsgEmpty() && Session.Text("PlayerProfileBoard(Clone)/_playerNameLabel") == "rival");
        Assert.Equal(TD_CardsDataManage.Instance.GetTD_CardsData(card.cardTId).Cost.ToString("0.0"), Session.Text("_playerProfileBattleTeamArea/_averageCostLabel"));
        Session.Do("click PlayerProfileBoard(Clone)/_closeBtn", () => Program.FindActive("PlayerProfileBoard(Clone)") == null);

        // A guild without a last-season rank shows no change.
        Session.Do("click GuildTab", () => Row("Rivals", "_guildListRoot", "_familyNameLabel") > 0);
        string row = "_guildListRoot/Row" + Row("Rivals", "_guildListRoot", "_familyNameLabel");
        // The new guild holds only its founder, so it shows one member out of 50.
        Assert.Equal("1/50", Session.Text(row + "/_familyNumLabel"));
        Assert.Equal(rival.Trophy.ToString(), Session.Text(row + "/_cupLabel"));
        Assert.Null(Program.FindActive(row + "/_changeRankLabel"));

        Session.Do("click RankingBoard(Clone)/_closeBtn", () => Program.FindActive("RankingBoard(Clone)") == null);
        // The server is shared by the later tests, so the guild membership made above is undone
        // under the same lock.
        lock (Session.Server)
        {
            rival.Guild.Leave(rival);
        }
    }
}
