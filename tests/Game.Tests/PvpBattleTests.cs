using System.Collections.Generic;
using System.Threading;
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
    /// Waits (real time: the gate's clock) until the condition holds, at most 10 seconds.
    /// </summary>
    private static bool Wait(System.Func<bool> condition)
    {
        for (int i = 0; i < 1000 && !condition(); i++)
        {
            Thread.Sleep(10);
        }
        return condition();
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
        Program.Run("click BattleEndBoard(Clone)/_closeBtn");
        Session.EnsureLobby();
        Assert.True(Session.RunUntil(() => Session.Text("_trophyLabel") == (trophies + GameServer.Player.WinTrophies).ToString()));
        Assert.Equal(emptySlots > 0 ? emptySlots - 1 : 0, System.Array.FindAll(player.BattleChests, chest => chest.chestId == 0).Length);
        Assert.Equal(3, player.Records[0].fighters[0].winstar);
        Assert.Null(player.Match);

        // The card played most is the profile's favourite.
        int played = Assert.Single(player.CardsPlayed).Key;
        ProfileTests.OpenProfile();
        Assert.Equal(GameTools.ToLanguage(TD_CardsDataManage.Instance.GetTD_CardsData(played).Name), Session.Text("_favoriteCardLabel"));
        Session.Do("click PlayerProfileBoard(Clone)/_closeBtn", () => !Active("PlayerProfileBoard(Clone)"));
    }

    [Fact]
    public void TheGatePlaysOnlyCardsInTheHandThatTheEnergyPaysAndALaneUnitHitsItsLaneThenTheKing()
    {
        GameServer.Player player = Session.Server.GetPlayer("token-gate-rules");
        player.Name = "gate";
        Match match;
        lock (Session.Server)
        {
            match = Match.AgainstBot(Session.Server, player);
            match.Countdown = 0;
        }
        Assert.True(Wait(() => match.Started));
        Match.Side side = match.Sides[0];
        int first = side.Hand[3], next = side.Queue[0];
        // A card of the hand whose cost is beyond the energy (5 at the start) once the first is paid.
        int dear = side.Hand.GetRange(0, 3).Find(id => Tables.Instance.Card(id).Cost > 5 - Tables.Instance.Card(first).Cost);
        List<int> hand = new List<int>(side.Hand);
        lock (Session.Server)
        {
            match.Ready(player);
            match.Put(player, new C2SGameUseItemData { itemid = next, posx = 14000, posy = 12000 });
            match.Put(player, new C2SGameUseItemData { itemid = first, posx = 14000, posy = 12000 });
            match.Put(player, new C2SGameUseItemData { itemid = dear, posx = 14000, posy = 12000 });
        }
        Assert.Single(match.Units);
        Assert.Equal(Tables.Instance.Card(first).SummonId, match.Units[0].Data.tbid);
        Assert.Equal(new[] { hand[0], hand[1], hand[2], next }, side.Hand.ToArray());
        Assert.Equal(first, side.Queue[side.Queue.Count - 1]);

        TowersHp(match, 2, 1);
        Assert.True(Wait(() => match.Finished));
        Assert.Contains(match.Towers, t => t.side == 2 && t.mask == 1);
        Assert.Equal(3, side.Crowns);
        Assert.Equal(GameServer.Player.WinTrophies, player.Records[0].gettropy);
    }

    [Fact]
    public void TheEndScoresByCrownsLossesStopAtNoTrophiesAndAFullChestRowGetsNoChest()
    {
        GameServer.Player player = Session.Server.GetPlayer("token-finish-rules");
        List<RecordUserData> fighters = new List<RecordUserData> { new RecordUserData { userid = player.PId }, new RecordUserData { userid = 0 } };
        lock (Session.Server)
        {
            S2CGameFinish draw = player.FinishBattle(0, 1, 1, fighters);
            Assert.Equal(0, draw.score);
            Assert.Equal(0, draw.chestid);
            Assert.Empty(draw.randomGiveItems);

            player.Trophy = 10;
            S2CGameFinish loss = player.FinishBattle(-1, 0, 2, fighters);
            Assert.Equal(-10, loss.score);
            Assert.Equal(0, player.Trophy);

            int gold = player.Gold;
            while (player.PutChest(2101) >= 0)
            {
            }
            S2CGameFinish win = player.FinishBattle(1, 3, 0, fighters);
            Assert.Equal(GameServer.Player.WinTrophies, player.Trophy);
            Assert.Equal(gold + 20, player.Gold);
            Assert.Equal(0, win.chestid);
            Assert.Equal(3, player.Records.Count);
            Assert.Equal(player.PId, player.Records[0].fighters[0].userid);
            Assert.Equal(GameServer.Player.WinTrophies, player.Records[0].fighters[0].tropy);
        }
    }
}
