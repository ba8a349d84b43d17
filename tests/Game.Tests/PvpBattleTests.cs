using DortaZo;
using GameServer;
using UnityEngine;
using Xunit;

public class PvpBattleTests
{
    private static bool Active(string name)
    {
        return Program.FindActive(name) != null;
    }

    /// <summary>
    /// Sets the hp of one side's towers on the gate, so that a battle ends in a few hits.
    /// </summary>
    private static void TowersHp(Match match, int side, int hp)
    {
        lock (Session.Server)
        {
            match.Towers.FindAll(t => t.side == side).ForEach(t => t.hp = hp);
        }
    }

    [Fact]
    public void MatchDeployAChatFaceAndTheUnitsTowersWinTheTrophiesAndAChest()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        int trophies = player.Trophy;
        int emptySlots = System.Array.FindAll(player.BattleChests, chest => chest.chestId == 0).Length;
        player.CardsPlayed.Clear();
        // The deck's hero one win short of its level 2.
        HeroInfo hero = player.Heroes.Find(h => h.id == player.DeckHeroes[player.Deck - 1]);
        lock (Session.Server)
        {
            hero.lv = 1;
            hero.exp = TD_HeroLevelDataManage.Instance.GetTD_HeroLevelData(1).TotalWin - 1;
        }
        int gold = player.Gold;
        Session.Do("click _startBattleBtn", () => Active("BattleStartReadyBoard(Clone)"));
        Assert.True(Session.RunUntil(() => GameLogic.LogicState == GameState.Battle && Session.Text("_cardSlot/3/_costLbl") != ""));
        // The fourth card's arrival takes a few frames more.
        float dealt = Time.time + 0.5f;
        Session.RunUntil(() => Time.time > dealt);
        Assert.Equal("Bot", Session.Text("LeftArea/Root/EnemyName"));
        TowersHp(player.Match, 2, 1);

        // The card of slot 0 into the left lane: its unit under Player_A, the energy paid, the slot refilled.
        UISprite icon = Program.FindActive("_cardSlot/0/_icon").GetComponent<UISprite>();
        string card = icon.spriteName;
        int energy = int.Parse(Session.Text("_eneray"));
        Transform mine = Program.FindActive("Player_A").transform;
        int units = mine.childCount;
        Session.Do("drag _cardSlot/0 520 250", () => mine.childCount > units && icon.spriteName != card);
        Assert.Contains("_GROUND_", mine.GetChild(units).name);
        Assert.True(int.Parse(Session.Text("_eneray")) < energy);

        // The faces stand in the chat panel, which its button opens and a face's click closes.
        Assert.False(Active("_faceBtn/1"));
        Session.Do("click _chatOpenBtn", () => Active("_faceBtn/1"));
        Session.Do("click _faceBtn/1", () => Active("_myPlayerChatFaceRoot/HeroChatFace_1(Clone)/Face_2"));
        Assert.False(Active("_chatBtnRoot"));
        Assert.True(Session.RunUntil(() => Active("_enemyChatFaceRoot/HeroChatFace_1(Clone)/Face_2")));

        Assert.True(Session.RunUntil(() => Active("BattleEndBoard(Clone)/_closeBtn")));
        Assert.True(Active("BattleEndBoard(Clone)/_playerWinner"));
        Assert.Equal(GameServer.Player.WinTrophies.ToString(), Session.Text("_playerCupLab"));
        // The win raises the hero to level 2, whose reward the end board shows and the state takes.
        ChangeItem reward = TD_HeroLevelDataManage.Instance.GetTD_HeroLevelData(2).GetHeroLevelUpRewards(hero.id)[0];
        Assert.Equal("x" + reward.num, Session.Text("_heroLvUpItemIcon/Count"));
        Assert.Equal(gold + reward.num + int.Parse(Session.Text("BattleEndBoard(Clone)/_goldLabel")), player.Gold);
        Program.Run("click BattleEndBoard(Clone)/_closeBtn");
        Session.EnsureLobby();
        Assert.True(Session.RunUntil(() => Session.Text("_trophyLabel") == (trophies + GameServer.Player.WinTrophies).ToString()));
        Assert.Equal(emptySlots > 0 ? emptySlots - 1 : 0, System.Array.FindAll(player.BattleChests, chest => chest.chestId == 0).Length);
        Assert.Equal(3, player.Records[0].fighters[0].winstar);
        Assert.Null(player.Match);
        Assert.True(Session.RunUntil(() => Session.Text("_goldLabel") == player.Gold.ToString()));

        // The hero's info counts the win from its new level.
        CardsTests.OpenCardBoard();
        Session.Do("click HeroArea/_currentHeroSlot", () => Active("HeroInfoBoard(Clone)"));
        Assert.Equal(string.Format(LocalizationManager.Text_LevelSpace, 2), Session.Text("_heroSlot/_iconCompList/Level"));
        Assert.Equal("0/3", Session.Text("_heroSlot/_iconCompList/Wins"));
        Session.Do("click HeroInfoBoard(Clone)/_closeBtn", () => !Active("HeroInfoBoard(Clone)"));
        CardsTests.CloseCardBoard();

        // The card played most is the profile's favourite.
        int played = Assert.Single(player.CardsPlayed).Key;
        ProfileTests.OpenProfile();
        Assert.Equal(GameTools.ToLanguage(TD_CardsDataManage.Instance.GetTD_CardsData(played).Name), Session.Text("_favoriteCardLabel"));
        Session.Do("click PlayerProfileBoard(Clone)/_closeBtn", () => !Active("PlayerProfileBoard(Clone)"));
    }
}
