/*
 * Tests the lobby's sub-menu, level-gated functions, the level-up board and the shop's red point.
 * The SetLevel helper writes the level and experience on the server, asks the client to refetch
 * its properties, and waits until both labels show them. Each test starts from Session.EnsureLobby
 * and closes the boards it opened.
 */
using Xunit;

/// <summary>
/// Job 3, lobby: the sub-menu, function opening by level, the level-up board and the red points.
/// </summary>
public class LobbyTests
{
    /// <summary>
    /// Sets the tester's level and experience on the server; the client fetches its properties again.
    /// </summary>
    private static void SetLevel(int level, int exp)
    {
        Session.Player.Level = level;
        Session.Player.Exp = exp;
        HttpProtocol.Send_C2SPlayerProperty();
        Assert.True(Session.RunUntil(() => Session.Text("_levelLabel") == level.ToString() && Session.Text("_expLabel") == exp.ToString()));
    }

    [Fact]
    public void TheSubMenuShowsALevelLockedFunctionsTipAndStaysOpen()
    {
        Session.EnsureLobby();
        SetLevel(1, 0);
        Session.Do("click _subMenuBtn", () => UIMgr.IsOpen(UIBoardType.LobbySubMenuBoard));
        // At level 1, the log button only shows its tip and the sub-menu stays open. Log is locked
        // while Ranking is already open at this level.
        Session.Do("click LobbySubMenuBoard(Clone)/_activityBtn", () => Session.Text("_tipsLabel") == "玩家等级达到2级开启日志");
        Assert.True(UIMgr.IsOpen(UIBoardType.LobbySubMenuBoard));
        Assert.False(Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Log"));
        Assert.True(Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Ranking"));
        Session.Do("click _returnLobbyBtn", () => Program.FindActive("LobbySubMenuBoard(Clone)") == null);
    }

    [Fact]
    public void EnoughExperienceShowsTheLevelUpBoardTheNewLevelAndOpensItsFunctions()
    {
        Session.EnsureLobby();
        SetLevel(1, 0);
        CardsTests.OpenCardBoard();
        CardsTests.SetFirstCard(true, 1000);
        CardsTests.ClickUpgrade();
        // Upgrading a card from 0 experience at level 1 brings the player to level 2.
        Assert.True(Session.RunUntil(() => UIMgr.IsOpen(UIBoardType.CardUpgradeBoard) && Session.Text("_levelLabel") == "2"));
        CardsTests.CloseUpgradeBoard();
        // The level-up board shows up only after the upgrade board is closed, and by then the
        // server level is 2 and Log is open.
        Assert.True(UIMgr.IsOpen(UIBoardType.PlayerLevelUpBoard));
        Assert.Equal("2", Session.Text("_playerLevelLabel"));
        Assert.Equal(2, Session.Player.Level);
        Assert.True(Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Log"));
        Session.Do("click _nextBtn", () => Program.FindActive("PlayerLevelUpBoard(Clone)") == null);
        CardsTests.CloseCardBoard();
    }

    [Fact]
    public void TheShopsRedPointShowsTillTheShopIsOpenedAndTheServerKeepsItRead()
    {
        Session.EnsureLobby();
        // A seen day of -1 marks the shop's cards as not yet seen, so after a refresh the shop
        // button shows its red point.
        Session.Player.MallCardSeenDay = -1;
        HttpProtocol.Send_C2S_MallCardRefresh(1);
        Assert.True(Session.RunUntil(() => HttpMessageManager.IsHttpMsgEmpty() && Program.FindActive("_shopBtn/RedPoint/_point") != null));
        // Opening the shop clears the point, and the server's MallCardNew turns false, so the read
        // state is kept on the server.
        Session.Do("click _shopBtn", () => HttpMessageManager.IsHttpMsgEmpty() && Program.FindActive("_shopBtn/RedPoint/_point") == null && !Session.Player.MallCardNew);
        Session.Do("click _battleBtn", () => Program.FindActive("LobbyShoppingBoard(Clone)") == null);
    }
}
