using UnityEngine;
using Xunit;

public class PveBattleTests
{
    private static bool Active(string name)
    {
        return Program.FindActive(name) != null;
    }

    /// <summary>
    /// Whether the guide's tap area is up and takes a tap (its handler is set a frame after the step shows).
    /// </summary>
    private static bool GuideTappable()
    {
        GameObject area = Program.FindActive("NoviceGuideBoard(Clone)/_responseAreaBtn");
        return area != null && UIEventListener.Get(area).onClick != null;
    }

    /// <summary>
    /// Waits until the battle board has dealt its four cards.
    /// </summary>
    private static void WaitForCards()
    {
        Assert.True(Session.RunUntil(() => Active("BattleUIBoard(Clone)") && Session.Text("_cardSlot/3/_costLbl") != ""));
    }

    /// <summary>
    /// Brings the AI's towers down to 1 hp (the client runs the fight), deploys the first card into the left
    /// lane (the novice AI plays in the right one) and runs until the end board is up: the unit takes the
    /// lane's tower, then the king.
    /// </summary>
    private static void WinWithAUnit()
    {
        Assert.True(Session.RunUntil(() => SingletonMonoBehaviour<BattleManager>.Instance.State == BattleState.Fight));
        foreach (UBaseData tower in Singleton<UDataManage>.Instance.EnemyAllTowerDataList())
        {
            tower.SetHp(1);
        }
        Program.Run("drag _cardSlot/0 520 250");
        Assert.True(Session.RunUntil(() => Active("BattleEndPveBoard(Clone)/_closeBtn")));
        Assert.True(Active("BattleEndPveBoard(Clone)/_playerWinner"));
    }

    [Fact]
    public void TrainingAgainstTheAiAsksBeforeLeavingAndEndsOnTheEndBoard()
    {
        Session.EnsureLobby();
        Session.Do("click _pveBtn", () => GameLogic.LogicState == GameState.PVEBattle);
        WaitForCards();
        // The level's NPC row: its hero's name, and the AI puts units of its cards after its start delay.
        Assert.Equal(GameTools.ToLanguage("Hero_Name_1"), Session.Text("LeftArea/Root/EnemyName"));
        Transform enemy = Program.FindActive("Player_B").transform;
        int towers = enemy.childCount;
        Assert.True(Session.RunUntil(() => enemy.childCount > towers));

        Session.Do("click BattlePveCloseBoard(Clone)/_closeBtn", () => Session.Text("MessageBoard(Clone)/_contentLabel") == GameTools.ToLanguage("Tips_BreakPVEBattle"));
        Session.Do("click MessageBoard(Clone)/_cancelBtn", () => !Active("MessageBoard(Clone)"));
        Assert.Equal(GameState.PVEBattle, GameLogic.LogicState);

        // Deploying nothing, the player loses its towers to the AI's units.
        Assert.True(Session.RunUntil(() => Active("BattleEndPveBoard(Clone)/_closeBtn")));
        Assert.True(Active("BattleEndPveBoard(Clone)/_enemyWinner"));
        Assert.Equal(Session.Account, Session.Text("BattleEndPveBoard(Clone)/_playerNameLab"));
        Program.Run("click BattleEndPveBoard(Clone)/_closeBtn");
        Session.EnsureLobby();
    }

    /// <summary>
    /// The tester's own tutorial switch, on for this test only: the next lobby shows the guide's first dialog,
    /// whose tap starts novice battle 1 (after the energy guide); its end counts the battle (key 148) and the
    /// start button then starts battle 2. The switch is off again before battle 2's end board returns to the
    /// lobby, which reads it anew.
    /// </summary>
    [Fact]
    public void WithTheTutorialOnTheFirstDialogStartsNoviceBattleOneAndTheNextStartIsBattleTwo()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        // A tutorial player's guide is not complete (key 13) until the guide says so.
        player.Tutorial = true;
        player.KeyValues[13] = 0;
        Session.Do("click _pveBtn", () => Active("BattlePveCloseBoard(Clone)/_closeBtn"));
        Program.Run("click BattlePveCloseBoard(Clone)/_closeBtn");
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => GameLogic.LogicState == GameState.Lobby && GuideTappable());
        Assert.Equal(GameTools.ToLanguage("NoviceGuide_Dialog_1"), Session.Text("NoviceGuideBoard(Clone)/_dialogContent"));

        Session.Do("click NoviceGuideBoard(Clone)/_responseAreaBtn", () => GameLogic.LogicState == GameState.PVEBattle);
        WaitForCards();
        Assert.Equal(GameTools.ToLanguage("NoviceGuide_NPC_1"), Session.Text("LeftArea/Root/EnemyName"));
        Assert.False(Active("BattlePveCloseBoard(Clone)"));
        // The energy guide pauses the battle until its tap opens the energy board, which closes by itself.
        Assert.True(Session.RunUntil(() => Session.Text("NoviceGuideBoard(Clone)/_dialogContent") == GameTools.ToLanguage("NoviceGuide_Dialog_Energy") && GuideTappable()));
        Assert.True(SingletonMonoBehaviour<BattleManager>.Instance.Pause);
        Session.Do("click NoviceGuideBoard(Clone)/_responseAreaBtn", () => Active("OpenGuideEnergyBoard(Clone)"));
        Assert.True(Session.RunUntil(() => !Active("OpenGuideEnergyBoard(Clone)") && !Active("NoviceGuideBoard(Clone)")));
        Assert.False(SingletonMonoBehaviour<BattleManager>.Instance.Pause);

        WinWithAUnit();
        Assert.True(Session.RunUntil(() => player.KeyValues.ContainsKey(148) && GameManager.Instance.NoviceGuideBattleBtnContext.CurrentBattleCount == 1));
        Assert.Equal(1, player.KeyValues[148]);
        Program.Run("click BattleEndPveBoard(Clone)/_closeBtn");
        Session.EnsureLobby();

        Session.Do("click _startBattleBtn", () => GameLogic.LogicState == GameState.PVEBattle);
        WaitForCards();
        Assert.Equal(GameTools.ToLanguage("NoviceGuide_NPC_2"), Session.Text("LeftArea/Root/EnemyName"));
        WinWithAUnit();
        Assert.True(Session.RunUntil(() => GameManager.Instance.NoviceGuideBattleBtnContext.CurrentBattleCount == 2));
        player.Tutorial = false;
        player.KeyValues.Remove(13);
        Program.Run("click BattleEndPveBoard(Clone)/_closeBtn");
        Session.EnsureLobby();
        Assert.False(Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Tutor_Switch"));
    }
}
