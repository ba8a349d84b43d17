/*
 * Drives the profile, rename, portrait and hero boards through Program.Run commands and Session.Do
 * waits, then checks the labels against the GameServer.Player the fake server holds, which the
 * tests also set directly. OpenProfile leads into OpenPortraits, which the rename and portrait
 * tests share. The rename test restores the name on both sides in its finally block, because the
 * other tests expect it to equal Session.Account.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 15, the player profile: the profile, renames, head portraits, hero info.
/// </summary>
public class ProfileTests
{
    /// <summary>
    /// Capture collects the log while the profile opens, so the assertion fails if it logged "No
    /// Head Data".
    /// </summary>
    [Fact]
    public void TheProfileShowsTheServersNameIdAndCurrentDeck()
    {
        GameServer.Player player = Session.Player;
        // Without a guild, the no-guild badge, which has its row.
        Assert.DoesNotContain("No Head Data", GameLogTests.Capture(() => OpenProfile()));
        Assert.Equal(player.Name, Session.Text("_playerNameLabel"));
        Assert.Equal("#" + player.PId, Session.Text("_playerIDLabel"));
        // The current deck is numbered from 1, so Deck 1 selects Decks[0].
        List<int> deck = player.Decks[player.Deck - 1];
        for (int i = 0; i < deck.Count; i++)
        {
            // Slots are named from 1, so deck[0] is shown under Card1.
            Assert.Equal(GameMgr.Instance.GetCardData(deck[i]).TCardName, Session.Text("_battleTeamCards/Card" + (i + 1) + "/_iconCompList/Name"));
        }
        Session.Do("click PlayerProfileBoard(Clone)/_closeBtn", () => Program.FindActive("PlayerProfileBoard(Clone)") == null);
    }

    [Fact]
    public void AFirstRenameIsFreeTheNextCostsGemsAndAOneLetterNameIsTooShort()
    {
        // The server and the client's SetNameCount_I both go back to zero renames, and the
        // property request lets the client see the 100 gems.
        GameServer.Player player = Session.Player;
        player.Gems = 100;
        player.SetNameNum = 0;
        GameMgr.Instance.GameDataChange(DataType.SetNameCount_I, 0);
        HttpProtocol.Send_C2SPlayerProperty();
        OpenPortraits();
        try
        {
            Session.Do("click _renameBtn", () => Program.FindActive("ChangeNameBoard(Clone)/_nameInput") != null);
            Program.Run("input _nameInput A");
            // A one-letter name fails on the client with a tip, so only the tip text is awaited.
            Session.Do("click ChangeNameBoard(Clone)/_confirmBtn", () => Session.Text("_tipsLabel") == "名字太短了");
            // The first rename is free, so the gems label stays at 100.
            Rename("Renamed", 100);
            // The next rename shows its price; the server, whose gems were spent meanwhile, refuses it,
            // and the confirm sends it again once they are back, taking the gems.
            Session.Do("click _renameBtn", () => HttpMessageManager.IsHttpMsgEmpty() && Session.Text("_firInputExplainLabel_2") == "50即可改名");
            // The client has already shown the price of 50, so only the server sees the gems drop.
            player.Gems = 0;
            Program.Run("input _nameInput Again");
            Session.Do("click ChangeNameBoard(Clone)/_confirmBtn", () => Session.Text("ChangeNameBoard(Clone)/_nameLabel") == "Again");
            // The second confirm sends the rename, and the server refuses it. Dismiss must return
            // exactly the one lack-of-gems board.
            Program.Run("click ChangeNameBoard(Clone)/_confirmBtn");
            Assert.Equal(new List<string> { GameTools.ToLanguage("GEMS_LACK") }, ChestsTests.Dismiss());
            player.Gems = 100;
            // With the gems restored, the same confirm sends the rename again, and 100 - 50 leaves
            // 50.
            Session.Do("click ChangeNameBoard(Clone)/_confirmBtn", () => Program.FindActive("ChangeNameBoard(Clone)") == null
                && Session.Text("_nameLabel") == "Again" && Session.Text("_gemsLabel") == "50");
            // Both successful renames are counted; the refused one is not.
            Assert.Equal(2, player.SetNameNum);
        }
        finally
        {
            // This runs even when an assertion fails, so later tests still find the account's
            // name.
            player.Name = Session.Account;
            GameMgr.Instance.GameDataChange(DataType.Name_S, Session.Account);
        }
        ClosePortraits();
    }

    [Fact]
    public void AnOwnedPortraitIsChosenAndShownALockedOneGivesItsTip()
    {
        GameServer.Player player = OpenPortraits();
        Session.Do("click " + Portrait("Head_3"), () => Session.Text("_tipsLabel") == "这个头像还没有解锁");
        Session.Do("click " + Portrait("Head_2"), () => Program.FindActive(Portrait("Head_2")).transform.Find("Selected").gameObject.activeSelf);
        ClosePortraits();
        // Waits until no request is pending and the server has recorded icon 2.
        Assert.True(Session.RunUntil(() => HttpMessageManager.IsHttpMsgEmpty() && player.Icon == 2));
        OpenProfile();
        Assert.Equal("Head_2", Program.FindActive("_playerIcon").GetComponent<UISprite>().spriteName);
        Session.Do("click PlayerProfileBoard(Clone)/_closeBtn", () => Program.FindActive("PlayerProfileBoard(Clone)") == null);

        // The server takes only an owned portrait.
        HttpProtocol.Send_C2SPlayerHeadPortraitSelect(3);
        ChestsTests.Dismiss();
        Assert.Equal(2, player.Icon);
    }

    [Fact]
    public void TheCurrentHeroOpensItsInfo()
    {
        CardsTests.OpenCardBoard();
        Session.Do("click HeroArea/_currentHeroSlot", () => Program.FindActive("HeroInfoBoard(Clone)") != null);
        Assert.Equal("守卫队长", Session.Text("_heroTowerInfo/_heroSlot/_iconCompList/Name"));
        Assert.StartsWith(GameTools.ToLanguage("GENERAL_NEXT_DROP"), Session.Text("_nextDropLabel"));
        Session.Do("click HeroInfoBoard(Clone)/_closeBtn", () => Program.FindActive("HeroInfoBoard(Clone)") == null);
        CardsTests.CloseCardBoard();
    }

    /// <summary>
    /// Waits until no request is pending and the ID label shows this player, then returns the
    /// server-side player for the caller's checks.
    /// </summary>
    internal static GameServer.Player OpenProfile()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        Session.Do("click _playerInfoBtn", () => HttpMessageManager.IsHttpMsgEmpty() && Session.Text("_playerIDLabel") == "#" + player.PId);
        return player;
    }

    private static GameServer.Player OpenPortraits()
    {
        GameServer.Player player = OpenProfile();
        // Waiting for the third item ensures the list has been filled before Portrait searches it.
        Session.Do("click _settingBtn", () => Program.FindActive("_headPortraitList/_template(Clone)#3") != null);
        return player;
    }

    private static void ClosePortraits()
    {
        Session.Do("click PlayerHeadPortraitBoard(Clone)/_closeBtn", () => Program.FindActive("PlayerHeadPortraitBoard(Clone)") == null);
    }

    /// <summary>
    /// Names a new name in the rename board's two steps; the top bar and the gems follow.
    /// </summary>
    private static void Rename(string name, int gems)
    {
        // The first confirm only previews the name; the second sends it, then waits until the
        // board closes and the top bar shows the name and the expected gems.
        Program.Run("input _nameInput " + name);
        Session.Do("click ChangeNameBoard(Clone)/_confirmBtn", () => Session.Text("ChangeNameBoard(Clone)/_nameLabel") == name);
        Session.Do("click ChangeNameBoard(Clone)/_confirmBtn", () => Program.FindActive("ChangeNameBoard(Clone)") == null
            && Session.Text("_nameLabel") == name && Session.Text("_gemsLabel") == gems.ToString());
    }

    /// <summary>
    /// The portrait list's item showing an icon.
    /// </summary>
    private static string Portrait(string icon)
    {
        // Items are numbered from 1. The first whose Icon sprite matches is returned.
        for (int i = 1; ; i++)
        {
            string item = "_headPortraitList/_template(Clone)#" + i;
            if (Program.FindActive(item).transform.Find("Icon").GetComponent<UISprite>().spriteName == icon)
            {
                return item;
            }
        }
    }
}
