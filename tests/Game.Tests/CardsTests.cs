/*
 * Drives the lobby card board against the in-process server. The helpers open and close the board,
 * rewrite the first deck card's copies and the gold on the server, and walk the clicks from card
 * info to upgrade; each test leaves the board closed. SetFirstCard waits until the client's card
 * data and gold label agree with the server, so ClickUpgrade acts on fresh numbers. The current
 * deck is read as player.Decks[player.Deck - 1], because deck numbers count from 1.
 */
using System.Collections.Generic;
using DortaZo;
using Xunit;

/// <summary>
/// Job 4, cards: the card board's deck and collection, the deck tabs, card info and upgrade.
/// </summary>
public class CardsTests
{
    internal static void OpenCardBoard()
    {
        Session.EnsureLobby();
        // Slot8 appearing means all eight deck slots are built.
        Session.Do("click _cardBtn", () => Program.FindActive("Slot8") != null);
    }

    internal static void CloseCardBoard()
    {
        Session.Do("click LobbyCardBoard(Clone)/_closeBtn", () => Program.FindActive("LobbyCardBoard(Clone)") == null);
    }

    private static string SlotName(int slot)
    {
        // Reads the name label of a deck slot; slots are numbered 1 to 8.
        return Session.Text("Slot" + slot + "/_cardSlot/_iconCompList/Name");
    }

    private static CardData Card(int cardId)
    {
        return GameMgr.Instance.GetCardData(cardId);
    }

    /// <summary>
    /// On the server: gives the first card of the current deck the copies its upgrade asks for, or
    /// none, the other cards none, no card a new mark, and sets the gold; the client fetches its cards
    /// and properties again.
    /// </summary>
    internal static CardInfo SetFirstCard(bool enoughCopies, int gold)
    {
        GameServer.Player player = Session.Player;
        // Every card loses its copies and new mark first, so the first deck card is the only one
        // with copies.
        player.Cards.ForEach(c => { c.cardNum = 0; c.newCheck = false; });
        CardInfo card = player.Cards.Find(c => c.cardId == player.Decks[player.Deck - 1][0]);
        // levelNum is the copy count the upgrade asks for. True gives exactly that many, which is
        // why a successful upgrade leaves 0.
        card.cardNum = enoughCopies ? card.levelNum : 0;
        player.Gold = gold;
        HttpProtocol.Send_C2SCardAll();
        HttpProtocol.Send_C2SPlayerProperty();
        // Waits on both the card's number and the gold label, so both refetches have been applied
        // before the card is returned.
        Assert.True(Session.RunUntil(() => Card(card.cardId).Number == card.cardNum && Session.Text("_goldLabel") == gold.ToString()));
        return card;
    }

    /// <summary>
    /// On the card board: selects the first deck slot, opens its info and clicks upgrade.
    /// </summary>
    internal static void ClickUpgrade()
    {
        Session.Do("click Slot1", () => Program.FindActive("_upBtn") != null);
        // _upBtn opens the card info board; the upgrade click that follows is not waited on, and
        // callers wait for its outcome.
        Session.Do("click _upBtn", () => UIMgr.IsOpen(UIBoardType.CardInfoBoard));
        Program.Run("click _upgradeBtn");
    }

    /// <summary>
    /// Closes the upgrade board (the first click may only finish its count-up).
    /// </summary>
    internal static void CloseUpgradeBoard()
    {
        Program.Run("click btn_close");
        Program.Run("click btn_close");
        Assert.True(Session.RunUntil(() => Program.FindActive("CardUpgradeBoard(Clone)") == null));
    }

    [Fact]
    public void TheDeckShowsItsCardsAndUseThenASlotSwapsThatSlot()
    {
        OpenCardBoard();
        GameServer.Player player = Session.Player;
        List<int> deck = player.Decks[player.Deck - 1];
        // A deck holds eight cards, shown in Slot1 to Slot8.
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(Card(deck[i]).TCardName, SlotName(i + 1));
        }
        Assert.NotNull(Program.FindActive("Tab3"));
        string averageCost = Session.Text("_averageCostLabel");

        int cardId = Program.FindActive("_hasCardItemTemplate(Clone)").GetComponent<HasCardSlot>().ID;
        // Picks the last deck position whose card costs differently from the chosen owned card, so
        // swapping it in must change the average cost.
        int slot = deck.FindLastIndex(id => Card(id).TCost != Card(cardId).TCost);
        Session.Do("click _hasCardItemTemplate(Clone)", () => Program.FindActive("_downBtn") != null);
        Session.Do("click _downBtn", () => Program.FindActive("_useItem") != null);
        // deck is the list read from the server's player, so the wait sees the server's record of
        // the swap.
        Session.Do("click Slot" + (slot + 1), () => deck[slot] == cardId && HttpMessageManager.IsHttpMsgEmpty());
        Assert.Equal(Card(cardId).TCardName, SlotName(slot + 1));
        Assert.NotEqual(averageCost, Session.Text("_averageCostLabel"));
        CloseCardBoard();
    }

    [Fact]
    public void InUseModeClickingAnotherOwnedCardCancelsTheUse()
    {
        OpenCardBoard();
        GameServer.Player player = Session.Player;
        // A copy, because the server's list is compared with it afterwards to show that nothing
        // changed.
        List<int> deck = new List<int>(player.Decks[player.Deck - 1]);
        Session.Do("click _hasCardItemTemplate(Clone)", () => Program.FindActive("_downBtn") != null);
        Session.Do("click _downBtn", () => Program.FindActive("_useItem") != null);
        // Clicking another owned card while in use mode cancels the mode: _useItem goes away and
        // the selected use card id drops to 0 or below.
        Session.Do("click _hasCardItemTemplate(Clone)#2", () => Program.FindActive("_useItem") == null);
        Assert.True(Singleton<LobbyCardBoardManager>.Instance.SelectUseCardID <= 0);
        // Neither the server's deck nor the client's team info for that deck may have changed.
        Assert.Equal(deck, player.Decks[player.Deck - 1]);
        Assert.Equal(deck, GameMgr.Instance.GetTeamInfo(player.Deck));
        CloseCardBoard();
    }

    [Fact]
    public void ATabMakesItsDeckCurrentAndTheServerKeepsIt()
    {
        OpenCardBoard();
        GameServer.Player player = Session.Player;
        // Tab2 makes deck 2 current on the server, and slot 1 then shows deck 2's first card.
        Session.Do("click Tab2", () => player.Deck == 2 && Program.FindActive("Tab2/_select") != null);
        Assert.Equal(Card(player.Decks[1][0]).TCardName, SlotName(1));
        Session.Do("click Tab1", () => player.Deck == 1 && Program.FindActive("Tab1/_select") != null);
        CloseCardBoard();
    }

    [Fact]
    public void UpgradingACardWithItsCopiesTakesGoldAndCopiesAndTheRedPointGoes()
    {
        OpenCardBoard();
        GameServer.Player player = Session.Player;
        CardInfo card = SetFirstCard(true, 1000);
        // With enough copies and 1000 gold, the card button's red point has to light.
        Assert.True(Session.RunUntil(() => Program.FindActive("_cardBtn/RedPoint/_point") != null));
        int level = card.cardLv;

        ClickUpgrade();
        // The upgrade board opens and the server's card level rises by one. The labels must then
        // follow the server's new gold and exp.
        Assert.True(Session.RunUntil(() => UIMgr.IsOpen(UIBoardType.CardUpgradeBoard) && card.cardLv == level + 1));
        Assert.True(player.Gold < 1000);
        Assert.True(Session.RunUntil(() => Session.Text("_goldLabel") == player.Gold.ToString() && Session.Text("_expLabel") == player.Exp.ToString()));
        Assert.True(Session.RunUntil(() => Program.FindActive("_cardBtn/RedPoint/_point") == null));
        Assert.Equal(0, card.cardNum);
        CloseUpgradeBoard();
        // An upgrade can bring a player level-up board, which has to be closed before the card
        // board.
        if (UIMgr.IsOpen(UIBoardType.PlayerLevelUpBoard))
        {
            Session.Do("click _nextBtn", () => Program.FindActive("PlayerLevelUpBoard(Clone)") == null);
        }
        CloseCardBoard();
    }

    [Fact]
    public void ACardWithoutItsCopiesCannotBeUpgradedAndShortOfGoldTheServerRefuses()
    {
        OpenCardBoard();
        CardInfo card = SetFirstCard(false, 1000);
        int level = card.cardLv;
        ClickUpgrade();
        // Without copies the upgrade button's collider is disabled, so the click does nothing and
        // no upgrade board opens.
        Assert.False(Program.FindActive("_upgradeBtn").GetComponent<UnityEngine.BoxCollider>().enabled);
        Session.Do("click CardInfoBoard(Clone)/_closeBtn", () => Program.FindActive("CardInfoBoard(Clone)") == null);
        Assert.False(UIMgr.IsOpen(UIBoardType.CardUpgradeBoard));

        // Now enough copies but 0 gold: after the money-box confirm the server refuses, and the
        // level and copies stay as they were.
        SetFirstCard(true, 0);
        ClickUpgrade();
        Assert.True(Session.RunUntil(() => UIMgr.IsOpen(UIBoardType.MessageMoneyBoxBoard)));
        Session.Do("click MessageMoneyBoxBoard(Clone)/_confirmBtn", () => Session.Text("MessageBoard(Clone)/_contentLabel") == "金币不足");
        Assert.Equal(level, card.cardLv);
        Assert.Equal(card.levelNum, card.cardNum);
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => Program.FindActive("MessageBoard(Clone)") == null);
        CloseUpgradeBoard();
        // Leaves the first card without copies and the gold at 1000.
        SetFirstCard(false, 1000);
        CloseCardBoard();
    }

    [Fact]
    public void ALongPressShowsTheCardsStatTipsAndTheReleaseHidesThem()
    {
        OpenCardBoard();
        // Presses Slot2 down; the tips board with the card's stats opens while it is held.
        Program.Run("press Slot2 1");
        Assert.True(Session.RunUntil(() => Program.FindActive("CardInfoTipsBoard(Clone)/Root/Background/ItemCollection") != null));
        // The first stat row shows the HP of the card in Slot2.
        Assert.Equal(Card(Program.FindActive("Slot2").GetComponent<HasCardSlot>().ID).HP.ToString(), Session.Text("ItemCollection/_template(Clone)/PropLabel"));
        // The release is sent as OnPress false straight to the slot.
        Program.FindActive("Slot2").SendMessage("OnPress", false);
        Assert.True(Session.RunUntil(() => Program.FindActive("CardInfoTipsBoard(Clone)") == null));
        CloseCardBoard();
    }
}
