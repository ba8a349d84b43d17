/*
 * Exercises the activity board against the in-process server. Each test opens the board through
 * OpenActivity, which also checks the six tab icons against the server's order. It then acts on
 * one activity's board and closes both boards with CloseActivity, so the next test starts again
 * from the lobby. Rewards are checked both in the server's Player fields and in the lobby labels.
 * Refused requests are read back as message-board texts through ChestsTests.Dismiss.
 */
using System.Collections.Generic;
using DortaZo;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 14, activities: the main board's tabs from the server, the seven-day login, gift codes, the
/// growth fund, and what money pays for staying unpaid.
/// </summary>
public class ActivitiesTests
{
    [Fact]
    public void TheBoardListsTheServersActivitiesAndDayOneGivesItsGoldWhileTheOtherDaysStayGrey()
    {
        // Only day one of the seven-day login can be received; closing its reward board must leave
        // the gold label 100 higher.
        GameServer.Player player = OpenActivity(GameServer.ActivityHandlers.SevenLogin);
        int gold = player.Gold;
        Session.Do("click ItemsView/_template(Clone)/Root/ReceiveBtn", () => Program.FindActive("ShowRewardBoard(Clone)/_closeBtn") != null);
        Session.Do("click ShowRewardBoard(Clone)/_closeBtn", () => Session.Text("_goldLabel") == (gold + 100).ToString());
        Assert.Equal(gold + 100, player.Gold);
        // Once received, day one's slot shows its get label.
        Assert.True(Program.FindActive("ItemsView/_template(Clone)#1").transform.Find("Root/GetLabel").gameObject.activeSelf);
        // Days 2 to 7 must show only the grey receive button, with the normal one hidden.
        for (int day = 2; day <= 7; day++)
        {
            Transform slot = Program.FindActive("ItemsView/_template(Clone)#" + day).transform;
            Assert.True(slot.Find("Root/ReceiveBtn/_gray").gameObject.activeSelf);
            Assert.False(slot.Find("Root/ReceiveBtn/_normal").gameObject.activeSelf);
        }
        CloseActivity("Activity_ContinueLoginBoard");
    }

    [Fact]
    public void AGiftCodeTheServerKnowsGivesItsRewardOnceAndOneOfAKindAWrongOneIsRefused()
    {
        GameServer.Player player = OpenActivity(GameServer.ActivityHandlers.GiftCode);
        int gold = player.Gold;
        // The case does not matter.
        Program.Run("input Activity_GiftKeyBoard(Clone)/Root/Input welcome2017");
        // The lower-case code is accepted and gives 500 gold. The wait on the gold label makes
        // sure the client has applied it before the next code is typed.
        Session.Do("click Activity_GiftKeyBoard(Clone)/Root/ReceiveBtn", () => Program.FindActive("ShowRewardBoard(Clone)/_closeBtn") != null);
        Session.Do("click ShowRewardBoard(Clone)/_closeBtn", () => Session.Text("_goldLabel") == (gold + 500).ToString());
        // WELCOMEBACK and then NOSUCHCODE are each refused with one message board, whose text
        // Dismiss returns; the gold stays at +500 afterwards.
        Program.Run("input Activity_GiftKeyBoard(Clone)/Root/Input WELCOMEBACK");
        Program.Run("click Activity_GiftKeyBoard(Clone)/Root/ReceiveBtn");
        Assert.Equal(new List<string> { "已经领取过这类兑换码" }, ChestsTests.Dismiss());
        Program.Run("input Activity_GiftKeyBoard(Clone)/Root/Input NOSUCHCODE");
        Program.Run("click Activity_GiftKeyBoard(Clone)/Root/ReceiveBtn");
        Assert.Equal(new List<string> { "兑换码错误" }, ChestsTests.Dismiss());
        Assert.Equal(gold + 500, player.Gold);
        CloseActivity("Activity_GiftKeyBoard");
    }

    [Fact]
    public void TheGrowthFundIsBoughtOnceForGemsItsStagesWaitForTheirLevelAndPaidRewardsStayUnclaimed()
    {
        GameServer.Player player = Session.Player;
        // Starting from 100 gems, the confirm leaves 20, so the wait on _gemsLabel also checks
        // that the fund costs 80.
        player.Gems = 100;
        OpenActivity(GameServer.ActivityHandlers.GrowthFund);
        Session.Do("click Activity_GrowthFundBoard(Clone)/Root/BuyBtn", () => Program.FindActive("MessageBoard(Clone)/_confirmBtn") != null);
        Session.Do("click MessageBoard(Clone)/_confirmBtn", () => Session.Text("_gemsLabel") == "20" && Program.FindActive("Root/BuyBtn/_gray") != null);
        Assert.True(player.FundBought);

        // A second buy is sent straight through HttpProtocol, past the greyed button, and the
        // server must refuse it.
        HttpProtocol.Send_C2SGrowthFundBuy(GameServer.ActivityHandlers.GrowthFund);
        Assert.Equal(new List<string> { "成长基金已经购买" }, ChestsTests.Dismiss());
        // The last stage asks for level 5; a first-recharge gift asks for a recharge, never paid here.
        HttpProtocol.Send_C2SActivityReward(GameServer.ActivityHandlers.GrowthFund, 4, new List<CardPackageReward>());
        HttpProtocol.Send_C2SFirstRechargeGift(GameServer.ActivityHandlers.FirstRecharge, true, null, 2);
        // The fund's stage 4 and the first-recharge gift are both refused with the same text, and
        // the gems stay at 20.
        Assert.Equal(new List<string> { "这个奖励还不能领取", "这个奖励还不能领取" }, ChestsTests.Dismiss());
        Assert.Equal(20, player.Gems);
        CloseActivity("Activity_GrowthFundBoard");
    }

    /// <summary>
    /// Opens the activity board, checks its tabs are the server's, in order, and opens the activity's tab.
    /// </summary>
    private static GameServer.Player OpenActivity(int activityId)
    {
        Session.EnsureLobby();
        HttpProtocol.Send_C2SPlayerProperty();
        // Waits for the sixth tab so all six names below exist, and for the HTTP queue to drain so
        // the server's list has been applied.
        Session.Do("click _activityBtn", () => HttpMessageManager.IsHttpMsgEmpty() && Program.FindActive("ActivityList/_template(Clone)#6") != null);
        // The tests click the tab at "#" + activity id, so each ActivityHandlers id they use must
        // equal that activity's 1-based position in this list.
        string[] names = { "SevenLogin", "GrowthFund", "MonthCard", "FirstBuyDouble", "FirstRecharge", "GiftCode" };
        for (int i = 0; i < names.Length; i++)
        {
            Transform tab = Program.FindActive("ActivityList/_template(Clone)#" + (i + 1)).transform;
            Assert.Equal("Activity_Btn_" + names[i], tab.Find("IconSprite").GetComponent<UISprite>().spriteName);
        }
        // Root/CloseBtn#2 is the second close button: it belongs to the activity's own board, open
        // over the main board.
        Session.Do("click ActivityList/_template(Clone)#" + activityId, () => HttpMessageManager.IsHttpMsgEmpty() && Program.FindActive("Root/CloseBtn#2") != null);
        return Session.Player;
    }

    private static void CloseActivity(string board)
    {
        // The activity's board is closed first, then the main board beneath it.
        Session.Do("click " + board + "(Clone)/Root/CloseBtn", () => Program.FindActive(board + "(Clone)") == null);
        Session.Do("click ActivityMainBoard(Clone)/Root/CloseBtn", () => Program.FindActive("ActivityMainBoard(Clone)") == null);
    }
}
