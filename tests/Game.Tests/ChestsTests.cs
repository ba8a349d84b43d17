using System.Collections.Generic;
using DortaZo;
using UnityEngine;
using Xunit;

public class ChestsTests
{
    [Fact]
    public void FreeChestOpensWhatTheServerRolledAndASecondAtOnceIsNotReady()
    {
        Session.EnsureLobby();
        SyncClock();
        GameServer.Player player = Session.Player;
        int gold = player.Gold;
        int cards = CardCount(player);
        Session.Do("click _freeChestRoot", () => Program.FindActive("OpenChestBoard(Clone)/_getCountLabel") != null && HttpMessageManager.IsHttpMsgEmpty());
        // The free chest's drop (1:20;11:3): 20 gold and 3 cards, into the server's state and the client's.
        Assert.Equal(gold + 20, player.Gold);
        Assert.Equal(cards + 3, CardCount(player));
        Assert.True(Session.RunUntil(() => Session.Text("_goldLabel") == player.Gold.ToString()));
        foreach (CardInfo card in player.Cards)
        {
            Assert.Equal(card.cardNum, GameMgr.Instance.GetCardData(card.cardId).Number);
        }
        Session.Do("click OpenChestBoard(Clone)/_closeBtn", () => Program.FindActive("OpenChestBoard(Clone)") == null);
        Dismiss();
        Session.Do("click _freeChestRoot", () => Session.Text("_tipsLabel") == "免费宝箱还没有准备好");
        Assert.Equal(gold + 20, player.Gold);
    }

    [Fact]
    public void LockedChestUnlocksCountsDownOpensWithGemsAndAReadyOneOpens()
    {
        Session.EnsureLobby();
        SyncClock();
        GameServer.Player player = Session.Player;
        player.BattleChests[0] = new BattleChest { chestId = 2001 };
        player.BattleChests[1] = new BattleChest { chestId = 2001, openTime = GameServer.Player.Now - 1 };
        player.Gems = 100;
        HttpProtocol.Send_C2SSelAllChest();
        HttpProtocol.Send_C2SPlayerProperty();
        Assert.True(Session.RunUntil(() => HttpMessageManager.IsHttpMsgEmpty() && Session.Text("_gemsLabel") == "100"));

        // A locked chest offers Unlock (no countdown of its own); unlocking starts the server's countdown.
        Session.Do("click _chestItemTemplate(Clone)", () => Program.FindActive("ChestInfoBoard(Clone)/_unlockBtn") != null);
        Session.Do("click _unlockBtn", () => Program.FindActive("_chestItemTemplate(Clone)/_timerLabel") != null);
        Assert.True(player.BattleChests[0].openTime > GameServer.Player.Now);

        // Opening it at once costs gems for the time left: at most 30 s at 1 gem a 10 s.
        Session.Do("click _chestItemTemplate(Clone)", () => Program.FindActive("ChestInfoBoard(Clone)/_openNowBtn") != null);
        Session.Do("click _openNowBtn", () => Program.FindActive("OpenChestBoard(Clone)/_getCountLabel") != null && HttpMessageManager.IsHttpMsgEmpty());
        Assert.InRange(player.Gems, 97, 99);
        Assert.Equal(0, player.BattleChests[0].chestId);
        Assert.True(Session.RunUntil(() => Session.Text("_gemsLabel") == player.Gems.ToString()));
        Session.Do("click OpenChestBoard(Clone)/_closeBtn", () => Program.FindActive("OpenChestBoard(Clone)") == null);
        Dismiss();

        // The ready chest (now the second slot shown) opens without gems.
        int gold = player.Gold;
        Session.Do("click _chestItemTemplate(Clone)#2", () => Program.FindActive("OpenChestBoard(Clone)/_getCountLabel") != null && HttpMessageManager.IsHttpMsgEmpty());
        Assert.Equal(0, player.BattleChests[1].chestId);
        Assert.Equal(gold + 50, player.Gold);
        Session.Do("click OpenChestBoard(Clone)/_closeBtn", () => Program.FindActive("OpenChestBoard(Clone)") == null);
        Dismiss();
    }

    /// <summary>
    /// The tests' frames run faster than the wall clock, which the server's countdowns follow: set the
    /// client's server time again, as the login reply does.
    /// </summary>
    private static void SyncClock()
    {
        GameMgr.Instance.GameDataChange(DataType.ServerTime_I, GameServer.Player.Now);
    }

    private static int CardCount(GameServer.Player player)
    {
        int count = 0;
        foreach (CardInfo card in player.Cards)
        {
            count += card.cardNum;
        }
        return count;
    }

    /// <summary>
    /// Confirms the message boards that replies raised (such as requests another area serves), one by one.
    /// </summary>
    internal static List<string> Dismiss()
    {
        Session.RunUntil(HttpMessageManager.IsHttpMsgEmpty);
        List<string> texts = new List<string>();
        while (Program.FindActive("MessageBoard(Clone)") != null)
        {
            texts.Add(Session.Text("MessageBoard(Clone)/_contentLabel"));
            string button = Program.FindActive("MessageBoard(Clone)/_cancelBtn") != null ? "_cancelBtn" : "_confirmBtn";
            Program.Run("click MessageBoard(Clone)/" + button);
            Session.RunUntil(HttpMessageManager.IsHttpMsgEmpty);
            PlayerLoop.RunFrame();
        }
        return texts;
    }
}
