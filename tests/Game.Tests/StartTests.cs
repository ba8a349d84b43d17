/*
 * Checks that once the shared session reaches the lobby, its name, gold, gems and level labels
 * show the account and the server's player values.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void StartLogsInAndTheLobbyShowsThePlayersDataFromTheServer()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        Assert.Equal(Session.Account, Session.Text("_nameLabel"));
        // Numeric labels are compared as the default ToString text of the server values, so any
        // formatting such as digit grouping would fail.
        Assert.Equal(player.Gold.ToString(), Session.Text("_goldLabel"));
        Assert.Equal(player.Gems.ToString(), Session.Text("_gemsLabel"));
        Assert.Equal(player.Level.ToString(), Session.Text("_levelLabel"));
    }
}
