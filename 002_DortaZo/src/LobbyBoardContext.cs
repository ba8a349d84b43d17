/*
 * Data context behind the lobby screen. It opens and closes the lobby boards together with the
 * main menu, exposes bindable badge counters (shop, ethnic messages, new cards, upgrades) and a
 * flag for the big activity button, and offers click handlers for the shop, guild, cards, profile,
 * arena, activities and notices. Each counter pairs a readonly EZData.Property with a plain
 * property that reads and writes through it, so a binding to the Property object sees every set.
 * Starting a battle first checks the chest count and may ask for confirmation, then either runs
 * the novice-guide battle or broadcasts the PVP input to the game state machine.
 */
using System;
using UnityEngine;
using EZData;

public class LobbyBoardContext : EZData.Context
{

    #region UIMgr
    /// <summary>
    /// The main menu opens first, then the lobby and top boards; Close tears down the same three in
    /// the same order.
    /// </summary>
    public void Open()
    {
        MainMenuBoard.Open();
        UIMgr.Open(UIBoardType.LobbyBoard);
        UIMgr.Open(UIBoardType.LobbyTopBoard);
    }

    public void Close()
    {
        MainMenuBoard.Close();
        UIMgr.Close(UIBoardType.LobbyBoard);
        UIMgr.Close(UIBoardType.LobbyTopBoard);
    }
    #endregion

    #region ShopNewCount
    /// <summary>
    /// Readonly so the object that bindings hold is never swapped; ShopNewCount only changes its
    /// value.
    /// </summary>
    private readonly EZData.Property<int> _privateShopNewCountProperty = new EZData.Property<int>();
    public EZData.Property<int> ShopNewCountProperty
    {
        get { return _privateShopNewCountProperty; }
    }

    public int ShopNewCount
    {
        get { return ShopNewCountProperty.GetValue(); }
        set { ShopNewCountProperty.SetValue(value); }
    }

    /// <summary>
    /// The shop opens only when FunctionOpenManager reports "Shop" open; then the local mall-card
    /// new flag is cleared and the server is sent the matching MALL_CARD change through
    /// Send_C2SChangeNewCheck.
    /// </summary>
    public void OnOpenShop()
    {
        if (Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Shop", true))
        {
            UIMgr.Open(UIBoardType.LobbyShoppingBoard);
            Singleton<LobbyShoppingBoardManager>.Instance.MallCardNewCheck = false;
            HttpProtocol.Send_C2SChangeNewCheck(DortaZo.NewCheckType.MALL_CARD, 0);
        }
    }
    #endregion

    #region EthnicMegCount
    private readonly EZData.Property<int> _privateEthnicMegCountProperty = new EZData.Property<int>();
    public EZData.Property<int> EthnicMegCountProperty
    {
        get { return _privateEthnicMegCountProperty; }
    }

    public int EthnicMegCount
    {
        get { return EthnicMegCountProperty.GetValue(); }
        set { EthnicMegCountProperty.SetValue(value); }
    }
    /// <summary>
    /// Opens the guild view; no function switch is checked here, unlike the shop.
    /// </summary>
    public void OnOpenEthnicGroup()
    {
        SingletonObserver<GuildManager>.Instance.Open();
    }
    #endregion

    #region NewCardCount
    private readonly EZData.Property<int> _privateNewCardCountProperty = new EZData.Property<int>();
    public EZData.Property<int> NewCardCountProperty
    {
        get { return _privateNewCardCountProperty; }
    }

    public int NewCardCount
    {
        get { return NewCardCountProperty.GetValue(); }
        set { NewCardCountProperty.SetValue(value); }
    }
    #endregion

    #region UpgradCount
    private readonly EZData.Property<int> _privateUpgradCountProperty = new EZData.Property<int>();
    public EZData.Property<int> UpgradCountProperty
    {
        get { return _privateUpgradCountProperty; }
    }

    public int UpgradCount
    {
        get { return UpgradCountProperty.GetValue(); }
        set { UpgradCountProperty.SetValue(value); }
    }
    public void OnOpenCard()
    {
        UIMgr.Open(UIBoardType.LobbyCardBoard);
    }
    #endregion

    #region PlayerInfo
    public void OnOpenPlayerInfo()
    {
        PlayerProfileBoard.Show(SingletonMonoBehaviour<GameMgr>.Instance.PlayerID);
    }
    #endregion

    #region Arena
    public void OnArean()
    {

        // Passes the player's Arena_I integer from GameMgr to the arena board.
        Singleton<ArenaBoardMgr>.Instance.Open(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Arena_I));
    }
    #endregion

    #region BattlePVP/PVE
    public void OnStartBattle()
    {
        // With 4 or more battle chests the "Chest_Full" message is shown and the battle starts
        // only from its confirm callback: 4 chests asks first, 3 starts at once. The second
        // callback is null, so nothing follows a cancel.
        if (SingletonMonoBehaviour<GameMgr>.Instance.GetBattleChestCount() >= 4)
        {
            Action confirmCB = () =>
            {
                StartBattle();
            };
            MessageBoard.Push(GameTools.ToLanguage("Chest_Full"), string.Empty,string.Empty,string.Empty, confirmCB, null, true);
        }
        else
        {
            StartBattle();
        }

    }

    void StartBattle()
    {
        // While the "Tutor_Switch" function is open and the novice guide is unfinished, the guided
        // battle button handler runs instead of the normal PVP start.
        if (Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Tutor_Switch", false) && !SingletonMonoBehaviour<NoviceGuideManager>.Instance.IsNoviceGuideFinish())
            GameManager.Instance.NoviceGuideBattleBtnContext.OnClickNoviceGuideBattleBtnEvent();
        else
            Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.OnLobbyBattlePVPBtn);
    }

    

    public void OnPlayPVEBattle()
    {
        // StartPVE is called only when the "PVE" function is open; otherwise the click does
        // nothing.
        if (Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("PVE", false))
            SingletonMonoBehaviour<BattleManager>.Instance.StartPVE();
    }
    #endregion

    #region Activity
    public void OpenActivity()
    {
        ActivityMainBoard.Open();
    }

    public void OpenActivityFirstRecharge()
    {
        Activity_FirstRechargeGiftBoard.Open();
    }
    #endregion

    public void OpenNotice()
    {
        Singleton<NoticeManager>.Instance.Open();
    }

    #region ShowActivityBigBtn
    /// <summary>
    /// Starts as true, so the big activity button shows until something sets it false.
    /// </summary>
    private readonly EZData.Property<bool> _privateShowActivityBigBtnProperty = new EZData.Property<bool>(true);
    public EZData.Property<bool> ShowActivityBigBtnProperty
    {
        get { return _privateShowActivityBigBtnProperty; }
    }

    public bool ShowActivityBigBtn
    {
        get { return ShowActivityBigBtnProperty.GetValue(); }
        set { ShowActivityBigBtnProperty.SetValue(value); }
    }
    #endregion
}
