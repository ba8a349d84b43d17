/*
 * Checks the daily quest board. The first lobby must have opened it by itself. A finished quest
 * pays its reward, and changing a finished quest asks for confirmation. The server refuses both a
 * reward already taken and a change when none are left. Rows are found by the Rows path, with "#n"
 * passed to Program.FindActive to pick the n-th match. The last test changes the server's quest
 * state under a lock on Session.Server and puts it back before it ends.
 */
using Xunit;

public class QuestTests
{
    /// <summary>
    /// Path of a quest row; Text appends "#n" to pick the n-th row.
    /// </summary>
    private const string Rows = "QusetBoard(Clone)/_questItemList/_template(Clone)";

    /// <summary>
    /// The text of a label in the n-th row.
    /// </summary>
    private static string Text(int n, string label)
    {
        // Returns null when the row or its label is not active yet, so RunUntil conditions that
        // compare the result stay false until the row appears.
        UnityEngine.GameObject row = Program.FindActive(Rows + "#" + n);
        UnityEngine.Transform found = row == null ? null : row.transform.Find(label);
        return found == null ? null : found.GetComponent<UILabel>().text;
    }

    /// <summary>
    /// The tester is not in the tutorial, so the server has its novice guide complete.
    /// </summary>
    [Fact]
    public void TheFirstLobbyOfAPlayerWithTheGuideCompleteOpensTheDailyQuests()
    {
        Session.EnsureLobby();
        Assert.True(SingletonMonoBehaviour<NoviceGuideManager>.Instance.IsNoviceGuideFinish());
        // Session records QuestsOpenedFirst on the very first EnsureLobby, so this holds whichever
        // test in the run started the game.
        Assert.True(Session.QuestsOpenedFirst);
    }

    [Fact]
    public void AFinishedQuestGivesItsRewardAndChangingAFinishedQuestAsksFirst()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        int gold = player.Gold;
        // Records a battle on the server: afterwards the first quest reads 1/1 and the second 3/3,
        // as the waits below check.
        ActivityLogTests.AddBattle(3, 0, 0);
        Session.Do("click _questBtn", () => Text(1, "ProgressLabel") == "1/1" && Program.FindActive(Rows + "/ChangeBtn") != null);
        Assert.Equal(string.Format("Quest_Desc_Battle".ToLanguage(), 1), Text(1, "DescLabel"));
        Assert.Equal("3/3", Text(2, "ProgressLabel"));

        Session.Do("click " + Rows, () => Program.FindActive("ShowRewardBoard(Clone)") != null);
        // Checked on the server state while the reward board is still open: 100 gold over the
        // amount read before.
        Assert.Equal(gold + 100, player.Gold);
        Session.Do("click ShowRewardBoard(Clone)/_closeBtn", () => Program.FindActive(Rows + "/State_Received") != null);

        // ChangeBtn#2 is the second row's change button; changing that finished quest must first
        // show the ResetDayQuest confirmation.
        Session.Do("click " + Rows + "/ChangeBtn#2", () => Session.Text("MessageBoard(Clone)/_contentLabel") == "ResetDayQuest".ToLanguage());
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => Text(2, "DescLabel") == string.Format("Quest_Desc_Crown".ToLanguage(), 6));
        // After the one change the count reads 0 and no change button is active any more.
        Assert.Equal(string.Format("QuestChangeNumber".ToLanguage(), 0), Session.Text("_refreshCountLabel"));
        Assert.Null(Program.FindActive(Rows + "/ChangeBtn"));
        Session.Do("click QusetBoard(Clone)/_closeBtn", () => Program.FindActive("QusetBoard(Clone)") == null);
    }

    [Fact]
    public void TheServerRefusesATakenRewardAndAChangeWithNoneLeft()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        int gold = player.Gold;
        bool received;
        int refreshNum;
        lock (Session.Server)
        {
            // The current flags are saved before a taken reward and zero changes are forced, and
            // the saved values are written back at the end.
            player.DayQuests();
            received = player.Quests[0].Received;
            refreshNum = player.QuestRefreshNum;
            player.Quests[0].Received = true;
            player.QuestRefreshNum = 0;
        }
        // Sent directly, so the refusal comes from the server; each refusal's MessageBoard is
        // dismissed before the next request is sent.
        HttpProtocol.Send_C2SQuestReward(0);
        Assert.True(Session.RunUntil(() => Session.Text("MessageBoard(Clone)/_contentLabel") == "ITEM_FAIL".ToLanguage()));
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => Program.FindActive("MessageBoard(Clone)") == null);
        HttpProtocol.Send_C2SRefreshQuest(0);
        Assert.True(Session.RunUntil(() => Session.Text("MessageBoard(Clone)/_contentLabel") == "REFRESH_QUEST".ToLanguage()));
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => Program.FindActive("MessageBoard(Clone)") == null);
        lock (Session.Server)
        {
            // Compared under the lock with the gold read before, so neither refused request paid
            // anything.
            Assert.Equal(gold, player.Gold);
            player.Quests[0].Received = received;
            player.QuestRefreshNum = refreshNum;
        }
    }
}
