/*
 * Drives the mailbox from the lobby. The welcome mail's title, content and gold are read from the
 * opened board, and its reward is claimed once; a second claim must send nothing and leave gold
 * unchanged. A mail already marked received is then added straight into the server's player state
 * and claimed by a direct protocol call, to test the server's own refusal. Changes to the server's
 * mail list are made under a lock on Session.Server.
 */
using Xunit;

public class MailTests
{
    /// <summary>
    /// Path prefix of the first mail row; the tests append child paths to reach its labels and
    /// buttons.
    /// </summary>
    private const string Row = "MailBoard(Clone)/_mailItemTemplate(Clone)/";

    [Fact]
    public void TheWelcomeMailIsReadAndItsGoldClaimedOnce()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        int gold = player.Gold;
        // The red point under the mail button shows an unread mail before the board is even
        // opened.
        Session.Do("click _subMenuBtn", () => Program.FindActive("_mailBtn/RedPoint/_point") != null);
        Session.Do("click _mailBtn", () => Session.Text(Row + "_simpleSlot/_iconCompList/Title") == "Mail_Welcome_Title".ToLanguage());
        Assert.Equal("Mail_Welcome_Content".ToLanguage(), Session.Text(Row + "_detailItem/_contentSlot/_iconCompList/Content"));
        Assert.Equal(GameServer.Player.WelcomeGold.ToString(), Session.Text(Row + "_detailItem/_rewardSlotTemplate(Clone)/_iconCompList/Count"));

        // Assumes the welcome mail is the first in the server's list, since clicking the row is
        // checked through Mails[0].
        Session.Do("click _mailItemTemplate(Clone)", () => player.Mails[0].isRead);
        Session.Do("click _rightBtn", () => Program.FindActive("ShowRewardBoard(Clone)") != null);
        Session.Do("click ShowRewardBoard(Clone)/_closeBtn", () => Session.Text("_goldLabel") == (gold + GameServer.Player.WelcomeGold).ToString());
        // After the claim, the button's label changes and its gray overlay appears, which blocks a
        // second claim through the board.
        Assert.True(Session.RunUntil(() => Session.Text(Row + "_detailItem/_rightBtn") == "GENERAL_BTN_GETEND".ToLanguage()));
        Assert.NotNull(Program.FindActive(Row + "_detailItem/_rightBtn/_gray"));

        // A second claim sends nothing.
        Session.Do("click _rightBtn", () => HttpMessageManager.IsHttpMsgEmpty());
        // No MessageBoard means no error came back either, and gold stays at the once-claimed
        // total.
        Assert.Null(Program.FindActive("MessageBoard(Clone)"));
        Assert.Equal(gold + GameServer.Player.WelcomeGold, player.Gold);

        Session.Do("click _closeBtns/CloseBtn", () => Program.FindActive("MailBoard(Clone)") == null);
        // On reopening the submenu, the RedPoint holder is still there but its _point child is
        // gone, since no mail is unread.
        Session.Do("click _subMenuBtn", () => Program.FindActive("_mailBtn/RedPoint") != null && Program.FindActive("_mailBtn/RedPoint/_point") == null);
        Session.Do("click _returnLobbyBtn", () => Program.FindActive("LobbySubMenuBoard(Clone)") == null);
    }

    [Fact]
    public void TheServerRefusesToGrantAReceivedMailAgain()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        // Read and received are both set, so the earlier receipt is the only state the server can
        // refuse on.
        DortaZo.MailInfo mail = new DortaZo.MailInfo { mailId = 99, mailType = DortaZo.MailType.RewardMail, title = "", context = "", isRead = true, isReceived = true };
        mail.mailReward.Add(new DortaZo.ChangeItem { type = DortaZo.CHANGETYPE.GOLD, num = 10 });
        lock (Session.Server)
        {
            player.Mails.Add(mail);
        }
        int gold = player.Gold;
        // Sent directly and not through the board, so the refusal comes from the server and is
        // shown in a MessageBoard.
        HttpProtocol.Send_C2S_MailOperand(mail.mailId, true);
        Assert.True(Session.RunUntil(() => Session.Text("MessageBoard(Clone)/_contentLabel") == "MAIL_REWARD_RECIEVED".ToLanguage()));
        Assert.Equal(gold, player.Gold);
        lock (Session.Server)
        {
            // The mail is removed before the board is dismissed, so later tests see the player's
            // mail list as it was.
            player.Mails.Remove(mail);
        }
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => Program.FindActive("MessageBoard(Clone)") == null);
    }
}
