/*
 * Exercises the lobby shop against the test server. Each test sets gold and gems through OpenShop,
 * which waits until the top bar shows them and then opens the shop. It then buys through the
 * boards, checks both the labels and the server's player state, and ends with CloseShop. Buying
 * with real money depends on Config.Instance.IfUseSDK and PlatformSdk.PaySucceeds. The third test
 * turns these on only inside a try, and its finally resets them and clears CheckOrderTimer.
 */
using SDK;
using Xunit;

public class ShopTests
{
    [Fact]
    public void CardForGoldAndGoldPackForGemsChangeTheTopBarAsTheServerComputed()
    {
        // Fixed starting amounts give fixed expected labels: 1000 − 20 = 980 after the card, then
        // 980 + 1000 = 1980 gold and 100 − 60 = 40 gems after the gold bag.
        GameServer.Player player = OpenShop(1000, 100);
        // Counts the copies already held of the first offer's card, so the purchase can be checked
        // as exactly one more.
        int cards = player.Cards.Find(c => c.cardTId == player.MallOffers()[0].cardTId).cardNum;
        // The first offer is a common card at 20 gold.
        Session.Do("click _shoppingCardItemTemplate(Clone)", () => Program.FindActive("ShoppingCardBoxBoard(Clone)/_buyOneBtn") != null);
        Assert.Contains("20", Session.Text("ShoppingCardBoxBoard(Clone)/_priceLabel"));
        // Waiting for IsHttpMsgEmpty as well as the label means the reply is handled before the
        // server state is asserted.
        Session.Do("click _buyOneBtn", () => HttpMessageManager.IsHttpMsgEmpty() && Session.Text("_goldLabel") == "980");
        Assert.Equal(980, player.Gold);
        Assert.Equal(cards + 1, player.Cards.Find(c => c.cardTId == player.MallOffers()[0].cardTId).cardNum);
        // The offer's remaining stock is one below its maximum, which holds only if this offer was
        // not bought earlier in the session.
        Assert.Equal(player.MallOffers()[0].beLeftNumMax - 1, player.MallOffers()[0].beLeftNum);
        Session.Do("click ShoppingCardBoxBoard(Clone)/_maskClose", () => Program.FindActive("ShoppingCardBoxBoard(Clone)") == null);
        // A bag of gold: 1000 gold for 60 gems.
        Session.Do("click _goldItemTemplate(Clone)", () => Program.FindActive("ShoppingBoxBoard(Clone)/_buyBtn") != null);
        Session.Do("click ShoppingBoxBoard(Clone)/_buyBtn", () => HttpMessageManager.IsHttpMsgEmpty() && Session.Text("_goldLabel") == "1980" && Session.Text("_gemsLabel") == "40");
        Assert.Equal(1980, player.Gold);
        Assert.Equal(40, player.Gems);
        CloseShop();
    }

    [Fact]
    public void TooLittleGoldForACardIsRefusedAndTooFewGemsForAChestOfferGems()
    {
        // 10 gold is below the card's 20-gold price, and 5 gems is below the chest's gem price, as
        // the refusals below expect.
        GameServer.Player player = OpenShop(10, 5);
        // The money box's confirm still sends the buy; the server refuses it.
        Session.Do("click _shoppingCardItemTemplate(Clone)", () => Program.FindActive("ShoppingCardBoxBoard(Clone)/_buyOneBtn") != null);
        Session.Do("click _buyOneBtn", () => Program.FindActive("MessageMoneyBoxBoard(Clone)/_confirmBtn") != null);
        // The buy is sent on confirm, and the refusal text read back through ChestsTests.Dismiss
        // is checked for the server's message.
        Program.Run("click MessageMoneyBoxBoard(Clone)/_confirmBtn");
        Assert.Contains("金币不足", ChestsTests.Dismiss());
        Assert.Equal(10, player.Gold);
        Session.Do("click ShoppingCardBoxBoard(Clone)/_maskClose", () => Program.FindActive("ShoppingCardBoxBoard(Clone)") == null);
        Session.Do("click _shoppingChestItemTemplate(Clone)", () => Program.FindActive("ShoppingChestBoxBoard(Clone)/_buyBtn") != null);
        // The chest's gem shortage shows as this MessageBoard title, and the gems stay at 5.
        Session.Do("click ShoppingChestBoxBoard(Clone)/_buyBtn", () => Session.Text("MessageBoard(Clone)/_titleLabel") == "宝石不足");
        ChestsTests.Dismiss();
        Assert.Equal(5, player.Gems);
        CloseShop();
    }

    [Fact]
    public void GemsForMoneyStayUnpaidUnlessThePaySdkPaidAnOrderThisServerIssued()
    {
        GameServer.Player player = OpenShop(1000, 100);
        Session.Do("click _gemsItemTemplate(Clone)", () => Program.FindActive("ShoppingBoxBoard(Clone)/_buyBtn") != null);
        Program.Run("click ShoppingBoxBoard(Clone)/_buyBtn");
        // With the SDK switched off, buying gems is refused and no gems are added.
        Assert.Contains("宝石需用真实货币购买，没有完成支付", ChestsTests.Dismiss());
        // The month card's row shows its card offer; the month card too stays unpaid.
        Assert.NotEmpty(Session.Text("_monthlyPackageItemTemplate(Clone)/_monthlyCardSlot/_iconCompList/Name"));
        Program.Run("click _monthlyPackageItemTemplate(Clone)/_buyBtn");
        Assert.Contains("月卡需用真实货币购买，没有完成支付", ChestsTests.Dismiss());
        Config.Instance.IfUseSDK = true;
        try
        {
            // The pay SDK answers unpaid: the order stays open, no gems.
            Session.Do("click _gemsItemTemplate(Clone)", () => Program.FindActive("ShoppingBoxBoard(Clone)/_buyBtn") != null);
            Program.Run("click ShoppingBoxBoard(Clone)/_buyBtn");
            Assert.Contains("支付没有完成", ChestsTests.Dismiss());
            // The unpaid attempt leaves one order recorded on the server.
            Assert.Single(player.Orders);
            // A check of an order that this server never issued is not paid.
            CheckOrderTimer.StartCheckOrderID("forged", "local_forged");
            ChestsTests.Dismiss();
            Assert.Equal(100, player.Gems);
            // Paid by the SDK: the server delivers the bag's 60 gems once.
            PlatformSdk.PaySucceeds = true;
            Session.Do("click _gemsItemTemplate(Clone)", () => Program.FindActive("ShoppingBoxBoard(Clone)/_buyBtn") != null);
            // 100 + 60 = 160 once the paid order is delivered.
            Session.Do("click ShoppingBoxBoard(Clone)/_buyBtn", () => HttpMessageManager.IsHttpMsgEmpty() && Session.Text("_gemsLabel") == "160");
            Assert.Equal(160, player.Gems);
            // Still one order after the paid buy, and the gems rose by 60 only once.
            Assert.Single(player.Orders);
        }
        finally
        {
            // Reset in finally so that later tests run without the SDK and with no pending order
            // checks, even if an assertion above failed.
            PlatformSdk.PaySucceeds = false;
            Config.Instance.IfUseSDK = false;
            CheckOrderTimer.Clear();
        }
        ChestsTests.Dismiss();
        CloseShop();
    }

    /// <summary>
    /// Sets the tester's gold and gems on the server, lets the client fetch them, then opens the shop.
    /// </summary>
    private static GameServer.Player OpenShop(int gold, int gems)
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        player.Gold = gold;
        player.Gems = gems;
        // Makes the client fetch the new values; waiting on both labels means the shop opens with
        // them already shown.
        HttpProtocol.Send_C2SPlayerProperty();
        Assert.True(Session.RunUntil(() => Session.Text("_goldLabel") == gold.ToString() && Session.Text("_gemsLabel") == gems.ToString()));
        Session.Do("click _shopBtn", () => Program.FindActive("_shoppingCardItemTemplate(Clone)") != null);
        ChestsTests.Dismiss();
        return player;
    }

    private static void CloseShop()
    {
        // Also waits for LobbyBoard, so the next test's EnsureLobby starts from the lobby.
        Session.Do("click LobbyShoppingBoard(Clone)/_closeBtn", () => Program.FindActive("LobbyShoppingBoard(Clone)") == null && Program.FindActive("LobbyBoard(Clone)") != null);
    }
}
