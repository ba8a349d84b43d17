using System.Collections.Generic;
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
    /// lane and runs until the end board is up (the unit takes the lane's tower, then the king, unless the
    /// AI's units take the player's first), then until the end board has counted the battle (key 148 on the
    /// server), and closes it.
    /// </summary>
    private static void EndNoviceBattle(GameServer.Player player, int number)
    {
        WaitForCards();
        Assert.True(Session.RunUntil(() => SingletonMonoBehaviour<BattleManager>.Instance.State == BattleState.Fight));
        foreach (UBaseData tower in Singleton<UDataManage>.Instance.EnemyAllTowerDataList())
        {
            tower.SetHp(1);
        }
        Program.Run("drag _cardSlot/0 520 250");
        Assert.True(Session.RunUntil(() => Active("BattleEndPveBoard(Clone)/_closeBtn")));
        Assert.True(Session.RunUntil(() => player.KeyValues.GetValueOrDefault(GameServer.Player.NoviceBattleKey) == number));
        Program.Run("click BattleEndPveBoard(Clone)/_closeBtn");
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
    /// Whether the guide shows the dialog of the key and takes a tap.
    /// </summary>
    private static bool Dialog(string key)
    {
        return GuideTappable() && Session.Text("NoviceGuideBoard(Clone)/_dialogContent") == GameTools.ToLanguage(key);
    }

    /// <summary>
    /// Waits for the guide's dialog, taps it, then runs until the condition holds.
    /// </summary>
    private static void Tap(string dialog, System.Func<bool> until)
    {
        Assert.True(Session.RunUntil(() => Dialog(dialog)), dialog);
        Session.Do("click NoviceGuideBoard(Clone)/_responseAreaBtn", until);
    }

    /// <summary>
    /// Ends the game, as the relogin board's confirm does, and logs in with the account.
    /// </summary>
    private static void LogInAs(string account)
    {
        Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.ToEndGame);
        Session.LogIn(account);
        Assert.True(Session.RunUntil(() => GameLogic.LogicState == GameState.Lobby && Active("_goldLabel")));
    }

    /// <summary>
    /// A new account of a server that puts new players into the tutorial (the tester's game goes back to
    /// login for it): the guide takes it through the novice battles (the energy, then the towers, each over
    /// the loaded battle), the name, the chest the third battle gave, a card's upgrade, the hero and an epic
    /// card, and ends complete (key 13 at -1): the next login shows no guide.
    /// </summary>
    [Fact]
    public void ANewTutorialPlayerIsGuidedFromTheNoviceBattlesToAnEpicCardUntilTheGuideIsComplete()
    {
        Session.EnsureLobby();
        Session.Server.Tutorial = true;
        try
        {
            LogInAs("novice");
        }
        finally
        {
            Session.Server.Tutorial = false;
        }
        GameServer.Player player = Session.Server.GetPlayer("token-novice");
        Assert.Single(player.Heroes);
        Tap("NoviceGuide_Dialog_1", () => GameLogic.LogicState == GameState.PVEBattle);
        string log = GameLogTests.Capture(() => Assert.True(Session.RunUntil(() => Dialog("NoviceGuide_Dialog_Energy"))));
        Assert.DoesNotContain("couldn't be started", log);
        Assert.Equal(3, Program.FindActive("Player_A").transform.childCount);
        Assert.Equal(3, Program.FindActive("Player_B").transform.childCount);
        Assert.False(Active("LoadingBoard(Clone)"));
        Assert.True(SingletonMonoBehaviour<BattleManager>.Instance.Pause);
        Tap("NoviceGuide_Dialog_Energy", () => Active("OpenGuideEnergyBoard(Clone)"));
        Assert.True(Session.RunUntil(() => !Active("OpenGuideEnergyBoard(Clone)") && !SingletonMonoBehaviour<BattleManager>.Instance.Pause));
        Assert.Equal("Badge_50002", Program.FindActive("LeftArea/Root/GuildIcon").GetComponent<UISprite>().spriteName);
        EndNoviceBattle(player, 1);

        // The name box refuses an empty name and takes one of the player's own.
        Tap("NoviceGuide_Dialog_Name", () => Active("InputBoxBoard(Clone)/_input"));
        Tap("NoviceGuide_Dialog_NameConfirm", () => Session.Text("_tipsLabel") == GameTools.ToLanguage("GENERAL_ENTER_YOUR_NAME"));
        Program.Run("input InputBoxBoard(Clone)/_input Nova");
        Session.Do("click InputBoxBoard(Clone)/_confirmBtn", () => Session.Text("_nameLabel") == "Nova" && player.Name == "Nova");
        Tap("NoviceGuide_Dialog_Battle2", () => GameLogic.LogicState == GameState.PVEBattle);
        Tap("NoviceGuide_Dialog_Tower", () => Active("BattleTowerNoviceGuideBoard(Clone)"));
        Tap("NoviceGuide_Dialog_TowerContinue", () => !Active("BattleTowerNoviceGuideBoard(Clone)") && !SingletonMonoBehaviour<BattleManager>.Instance.Pause);
        EndNoviceBattle(player, 2);
        Tap("NoviceGuide_Dialog_Battle3", () => GameLogic.LogicState == GameState.PVEBattle);
        EndNoviceBattle(player, 3);

        // The third battle's chest: unlocked, then opened once its countdown (the wall clock's on the
        // server, which the tests' frames outrun) has ended.
        Tap("NoviceGuide_Dialog_Chest", () => Active("ChestInfoBoard(Clone)"));
        Tap("NoviceGuide_Dialog_ChestUnlock", () => player.BattleChests[0].openTime > 0);
        lock (Session.Server)
        {
            player.BattleChests[0].openTime = GameServer.Player.Now;
        }
        Tap("NoviceGuide_Dialog_ChestOpen", () => Active("OpenChestBoard(Clone)/_getCountLabel") && HttpMessageManager.IsHttpMsgEmpty() && player.BattleChests[0].chestId == 0);
        Session.Do("click OpenChestBoard(Clone)/_closeBtn", () => !Active("OpenChestBoard(Clone)"));

        Tap("NoviceGuide_Dialog_Card", () => Active("LobbyCardBoard(Clone)"));
        Tap("NoviceGuide_Dialog_CardSelect", () => true);
        Tap("NoviceGuide_Dialog_CardInfo", () => Active("CardInfoBoard(Clone)"));
        // The level-up to 2 brings the second hero (the card board's resync), whose step starts as the level-up board closes.
        Tap("NoviceGuide_Dialog_CardUpgrade", () => Active("CardUpgradeBoard(Clone)/btn_close") && player.Cards[0].cardLv == 2 && HttpMessageManager.IsHttpMsgEmpty());
        Assert.Equal(2, SingletonMonoBehaviour<GameMgr>.Instance.GetUnlockHeroIDList().Count);
        // The first click skips the upgrade's animation, the next closes its board.
        Program.Run("click CardUpgradeBoard(Clone)/btn_close");
        Session.Do("click CardUpgradeBoard(Clone)/btn_close", () => Active("PlayerLevelUpBoard(Clone)/_nextBtn"));
        Session.Do("click _nextBtn", () => !Active("PlayerLevelUpBoard(Clone)"));

        Tap("NoviceGuide_Dialog_Hero", () => true);
        Tap("NoviceGuide_Dialog_HeroInfo", () => Active("HeroInfoBoard(Clone)"));
        Tap("NoviceGuide_Dialog_HeroUse", () => player.DeckHeroes[0] == 2 && !Active("HeroInfoBoard(Clone)"));
        Tap("NoviceGuide_Dialog_Epic", () => true);
        Tap("NoviceGuide_Dialog_EpicSelect", () => true);
        Tap("NoviceGuide_Dialog_EpicUse", () => true);
        int epic = player.Cards.Find(card => GameServer.Tables.Instance.Card(card.cardTId).Rarity == 3 && !player.Decks[0].Contains(card.cardId)).cardId;
        Tap("NoviceGuide_Dialog_EpicChange", () => player.Decks[0][6] == epic && !Active("NoviceGuideBoard(Clone)"));
        Assert.True(Session.RunUntil(() => player.KeyValues.GetValueOrDefault(13) == -1));
        Assert.True(SingletonMonoBehaviour<NoviceGuideManager>.Instance.IsNoviceGuideFinish());

        LogInAs("novice");
        Session.RunUntil(HttpMessageManager.IsHttpMsgEmpty);
        Assert.False(Active("NoviceGuideBoard(Clone)"));
        Assert.Equal("Nova", Session.Text("_nameLabel"));
        LogInAs(Session.Account);
    }
}
