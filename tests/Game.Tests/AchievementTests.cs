/*
 * Drives the lobby's achievement board against the in-process server's player. It checks the first
 * rows' names and progress, then clicks an unfinished row and confirms nothing is claimed. It then
 * claims the completed first row for 20 gems, closes the board, and checks that the sub-menu's red
 * point has gone out.
 */
using Xunit;

public class AchievementTests
{
    /// <summary>
    /// Path of the row template's clones. Bare, it finds the first row; the tests append "#n" to
    /// pick the n-th row, counting from 1.
    /// </summary>
    private const string Rows = "AchievementBoard(Clone)/Root/AchievementItemList/_template(Clone)";

    /// <summary>
    /// The text of a label in the n-th row.
    /// </summary>
    private static string Text(int n, string label)
    {
        // Returns null instead of throwing when the row or the label is missing, so a Session.Do
        // wait can poll it before the list is built.
        UnityEngine.GameObject row = Program.FindActive(Rows + "#" + n);
        UnityEngine.Transform found = row == null ? null : row.transform.Find(label);
        return found == null ? null : found.GetComponent<UILabel>().text;
    }

    [Fact]
    public void ACompletedAchievementIsClaimedAndAnUnfinishedOneIgnoresTheClick()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        int gems = player.Gems;
        // The sub-menu has to be open, with the achievement button's red point lit, before that
        // button can be clicked.
        Session.Do("click _subMenuBtn", () => Program.FindActive("_achievementBtn/RedPoint/_point") != null);
        // Waits for the third row's name so that at least three rows are filled in before the
        // assertions read them.
        Session.Do("click _achievementBtn", () => Text(3, "NameLabel") == "Achievement_Name_3".ToLanguage());
        Assert.Equal("Achievement_Name_1".ToLanguage(), Text(1, "NameLabel"));
        // Row 1 has reached its target and shows the completed state; row 2 stands at 10 of 20.
        Assert.Equal("10/10", Text(1, "State_Received_Invert/SliderBar/CountLabel"));
        Assert.NotNull(Program.FindActive(Rows + "/State_Completed"));
        Assert.Equal("10/20", Text(2, "State_Received_Invert/SliderBar/CountLabel"));

        // The wait is only for the HTTP queue to drain; after that the server must hold no claimed
        // achievement.
        Session.Do("click " + Rows + "#2", () => HttpMessageManager.IsHttpMsgEmpty());
        Assert.Empty(player.ClaimedAchievements);

        // Polls the lobby's gem label, so the client has shown the +20 before the server's count
        // is checked.
        Session.Do("click " + Rows, () => Session.Text("_gemsLabel") == (gems + 20).ToString());
        Assert.Equal(gems + 20, player.Gems);
        Assert.True(Session.RunUntil(() => Program.FindActive(Rows + "/State_Received") != null));
        Assert.Null(Program.FindActive(Rows + "/State_Completed"));

        Session.Do("click AchievementBoard(Clone)/Root/Background/CloseBtn", () => Program.FindActive("AchievementBoard(Clone)") == null);
        // With the one completed achievement claimed, the RedPoint object stays but its _point
        // child is gone.
        Session.Do("click _subMenuBtn", () => Program.FindActive("_achievementBtn/RedPoint") != null && Program.FindActive("_achievementBtn/RedPoint/_point") == null);
        Session.Do("click _returnLobbyBtn", () => Program.FindActive("LobbySubMenuBoard(Clone)") == null);
    }
}
