/*
 * Tests the notice board, language switching, the info menu and the rename box through the
 * client's boards. Choose walks the sub-menu to the language board, picks a row and confirms,
 * which sends the game back to the login screen. The language test then logs in again to see the
 * new texts, and in finally it restores Simple Chinese so that the tests after it read Chinese
 * labels.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Job 17: the notice, language selection and localisation, the info menu and the input box.
/// </summary>
public class LanguageTests
{
    [Fact]
    public void TheNoticeShowsTheServersText()
    {
        Session.EnsureLobby();
        Session.Do("click _noticeBtn", () => Program.FindActive("NoticeBoard(Clone)") != null);
        // The server's notice holds literal backslash-n sequences, and the board's label shows
        // them as real line breaks.
        Assert.Equal(Session.Server.Notice.Replace("\\n", "\n"), Session.Text("NoticeBoard(Clone)/_contentLabel"));
        Session.Do("click NoticeBoard(Clone)/_closeBtn", () => Program.FindActive("NoticeBoard(Clone)") == null);
    }

    [Fact]
    public void ChoosingEnglishReturnsToLoginAndTheNextLobbyShowsEnglish()
    {
        Session.EnsureLobby();
        try
        {
            Choose("Item3");
            // Choosing the row Item3 stores English in the Localization preference.
            Assert.Equal((int)LanguageTypeName.English, PlayerPrefs.GetInt("Localization"));
            // Choosing a language ends on the login screen, so the test logs in again before
            // checking the texts.
            Session.LogIn();
            ProfileTests.OpenProfile();
            Assert.Equal("Wins", Session.Text("_winCountTitleLabel"));
            Session.Do("click PlayerProfileBoard(Clone)/_closeBtn", () => Program.FindActive("PlayerProfileBoard(Clone)") == null);
            // The guild's boards too.
            Session.Do("click _guildBtn", () => Program.FindActive("CreateArea/CreateBtn") != null);
            Session.Do("click CreateArea/CreateBtn", () => Session.Text("Guild_CreateSettingBoard(Clone)/Root/TitleLabel") == "Create clan");
            Session.Do("click Guild_CreateSettingBoard(Clone)/Root/CloseBtn", () => Program.FindActive("Guild_CreateSettingBoard(Clone)") == null);
            Session.Do("click CloseArea/CloseBtn", () => Program.FindActive("Guild_RecommandBoard(Clone)") == null);
            // Item1 switches back, and the same label then reads in Chinese again.
            Choose("Item1");
            Session.LogIn();
            ProfileTests.OpenProfile();
            Assert.Equal("胜利次数", Session.Text("_winCountTitleLabel"));
            Session.Do("click PlayerProfileBoard(Clone)/_closeBtn", () => Program.FindActive("PlayerProfileBoard(Clone)") == null);
        }
        finally
        {
            // This restores the language if the test stopped before switching back. ChangeLanguage
            // is called after setting LanguageType so the new setting is applied.
            if (SingletonMonoBehaviour<LocalizationManage>.Instance.LanguageType != LanguageTypeName.SimpleChinese)
            {
                SingletonMonoBehaviour<LocalizationManage>.Instance.LanguageType = LanguageTypeName.SimpleChinese;
                TD_Language_SCHDataManage.ChangeLanguage();
            }
        }
    }

    [Fact]
    public void TheInfoMenuOfAGuildRowOpensThatPlayersProfile()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        // As a guild chat row opens it: a player without a guild has no guild button.
        InfoMenuBoard.Open(Vector3.zero, player.Name, player.PId, 0, false);
        Assert.Equal(player.Name, Session.Text("InfoMenuBoard(Clone)/_playerNameLabel"));
        Assert.Null(Program.FindActive("InfoMenuBoard(Clone)/_guildInfoBtn"));
        // The profile is confirmed as open only once the menu is gone, no HTTP message is pending
        // and the ID label shows the tester's PId after '#'.
        Session.Do("click InfoMenuBoard(Clone)/_playerInfoBtn", () => Program.FindActive("InfoMenuBoard(Clone)") == null
            && HttpMessageManager.IsHttpMsgEmpty() && Session.Text("_playerIDLabel") == "#" + player.PId);
        Session.Do("click PlayerProfileBoard(Clone)/_closeBtn", () => Program.FindActive("PlayerProfileBoard(Clone)") == null);
    }

    [Fact]
    public void TheGuidesNameBoxRefusesANameOfOneLetterAndRenames()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        // A first name is free.
        player.SetNameNum = 0;
        try
        {
            // The guide's OpenChangeNameBoard.
            InputBoxBoard.ShowRenameBoard(LocalizationManager.GENERAL_ENTER_YOUR_NAME, value => HttpProtocol.Send_C2S_Rename(value));
            Program.Run("input InputBoxBoard(Clone)/_input B");
            // A one-letter name is refused with the length tip, and the box stays open.
            Session.Do("click InputBoxBoard(Clone)/_confirmBtn", () => Session.Text("_tipsLabel") == "名字须为2到12个字");
            Program.Run("input InputBoxBoard(Clone)/_input Guide");
            // A valid name closes the box and updates the lobby's name label and the server's
            // player.
            Session.Do("click InputBoxBoard(Clone)/_confirmBtn", () => Program.FindActive("InputBoxBoard(Clone)") == null && Session.Text("_nameLabel") == "Guide");
            Assert.Equal("Guide", player.Name);
        }
        finally
        {
            // The name is reset to the account on the server and in the client's data, even if the
            // test fails.
            player.Name = Session.Account;
            GameMgr.Instance.GameDataChange(DataType.Name_S, Session.Account);
        }
    }

    /// <summary>
    /// Picks a language from the sub-menu's language board and confirms; the game goes back to login.
    /// </summary>
    private static void Choose(string item)
    {
        Session.Do("click _subMenuBtn", () => Program.FindActive("LobbySubMenuBoard(Clone)/_languageBtn") != null);
        // The rows fill in the list's first frame.
        Session.Do("click LobbySubMenuBoard(Clone)/_languageBtn", () => !string.IsNullOrEmpty(Session.Text("SelectLanguageBoard(Clone)/_languageRoot/" + item + "/lab")));
        Session.Do("click SelectLanguageBoard(Clone)/_languageRoot/" + item, () => Program.FindActive("MessageBoard(Clone)/_confirmBtn") != null);
        // Confirming the language ends on the login screen, shown by its login button.
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => Program.FindActive("_loginBtn") != null);
    }
}
