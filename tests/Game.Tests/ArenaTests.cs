using UnityEngine;
using Xunit;

public class ArenaTests
{
    private static bool Active(string name)
    {
        return Program.FindActive(name) != null;
    }

    [Fact]
    public void TheArenasListYourArenaAndItsInfoShowsTheGoldAndTheChestDrops()
    {
        Session.EnsureLobby();
        TD_CompetitiveLevelData arena = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(Session.Player.Arena);
        Session.Do("click _arenaBtn", () => Active("ArenaBoard(Clone)/gridRoot"));
        Assert.Equal(TD_CompetitiveLevelDataManage.Instance.List.Count, Program.FindActive("ArenaBoard(Clone)/gridRoot").transform.childCount);
        // Only the player's arena carries "your arena".
        Transform mine = Program.FindActive("lb_yourArena").transform.parent;
        Assert.Equal(GameTools.ToLanguage(arena.Name), mine.Find("lb_ArenaName").GetComponent<UILabel>().text);

        // Arena 0 (the training camp) has no info, and no button for it.
        Assert.False(Program.FindActive("ArenaBoard(Clone)/gridRoot").transform.GetChild(0).Find("lb_chestAndDonationInfo/btn_chestAndDonationInfo").gameObject.activeInHierarchy);
        Program.Run("click btn_chestAndDonationInfo#" + arena.Level);
        Assert.True(Session.RunUntil(() => Active("ArenaInfoBoard(Clone)/lb_goldReward")));
        Assert.Equal(arena.VictoryGold.Split(':')[1], Session.Text("ArenaInfoBoard(Clone)/lb_goldReward"));
        // The gold chest's drop "1:150;11:10;12:2": 10 cards on the chest, 150 gold and 2 rare cards on its info.
        Assert.Equal("X 10", Session.Text("GoldenChest/lb_cardCount"));
        Session.Do("click GoldenChest", () => Active("chestInfo/rareArea"));
        Assert.Equal("x150", Session.Text("chestInfo/lb_goldCount"));
        Assert.Equal("2", Session.Text("chestInfo/rareGrid/simpleCardInfo(Clone)/lb_count"));

        Session.Do("click ArenaInfoBoard(Clone)/btn_close", () => !Active("ArenaInfoBoard(Clone)"));
        Session.Do("click ArenaBoard(Clone)/btn_close", () => !Active("ArenaBoard(Clone)"));
    }

    /// <summary>
    /// The board takes the arena level as the index of its item (levels run from 0 without gaps), and the
    /// rare cards of an arena above the player's show the locked icon.
    /// </summary>
    [Fact]
    public void EachLevelMarksItsOwnItemAndHigherArenasHideTheirRareCards()
    {
        Session.EnsureLobby();
        int arena = GameMgr.Instance.QueryInt(DataType.Arena_I);
        foreach (TD_CompetitiveLevelData row in TD_CompetitiveLevelDataManage.Instance.List)
        {
            ArenaBoardMgr.Instance.Open(row.Level);
            Assert.True(Session.RunUntil(() => Active("ArenaBoard(Clone)/gridRoot")));
            Transform item = Program.FindActive("ArenaBoard(Clone)/gridRoot").transform.GetChild(row.Level);
            Assert.True(item.Find("lb_yourArena").gameObject.activeSelf);
            Assert.Equal(GameTools.ToLanguage(row.Name), item.Find("lb_ArenaName").GetComponent<UILabel>().text);
            ArenaBoardMgr.Instance.Close();
            Assert.True(Session.RunUntil(() => !Active("ArenaBoard(Clone)")));
        }

        // Arena 2 opens card 11101 (rarity 3) above the player's arena 1; arena 1's rarity-3 card 10801 shows.
        Session.Do("click _arenaBtn", () => Active("ArenaBoard(Clone)/gridRoot"));
        Transform grid = Program.FindActive("ArenaBoard(Clone)/gridRoot").transform;
        Assert.Equal("UI_card_no", grid.GetChild(arena + 1).GetComponentInChildren<ActivityLogCardItem>().transform.Find("_iconSprite").GetComponent<UISprite>().spriteName);
        Assert.Contains(grid.GetChild(arena).GetComponentsInChildren<UISprite>(), sprite => sprite.spriteName == "Card_108");
        Session.Do("click ArenaBoard(Clone)/btn_close", () => !Active("ArenaBoard(Clone)"));
    }
}
