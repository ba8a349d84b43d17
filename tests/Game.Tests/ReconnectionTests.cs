/*
 * Replaces the client's stored token with one the server never issued and triggers a tick refresh.
 * It checks that the game shows the given message box text and that confirming it returns to the
 * login board without the lobby. The tester then logs in again, so the lobby is back for later
 * tests.
 */
using Xunit;

public class ReconnectionTests
{
    [Fact]
    public void ATokenTheServerDidNotIssueSendsTheClientBackToLogin()
    {
        Session.EnsureLobby();
        // As after a server restart: the server no longer knows the client's token.
        GameMgr.Instance.GameDataChange(DataType.Token_S, "token-not-issued");
        Singleton<TickInfoManager>.Instance.RefreshTickinfo();
        Assert.True(Session.RunUntil(() => Session.Text("MessageBoard(Clone)/_contentLabel") == "登录已失效，请重新登录"));

        Session.Do("click _confirmBtn", () => Program.FindActive("_loginBtn") != null);
        Assert.Null(Program.FindActive("LobbyBoard(Clone)"));
        Program.Run("input _accountInput " + Session.Account);
        Program.Run("click _loginBtn");
        Session.EnsureLobby();
    }
}
