/*
 * Main battle screen that connects Messenger events to its child areas: the card bar, the energy
 * bar and the timer. Init has to be called by its owner. It registers eight listeners, initialises
 * the energy bar and timer, and fills in the enemy's name and guild. StartCloseEvent removes the
 * same eight delegates, but only after Init has set isInit.
 */
using DortaZo;
using UnityEngine;

/// <summary>
/// 战斗界面
/// </summary>
public class BattleUIBoard : CUIFrame.UIBase
{
    /// <summary> 卡牌栏 </summary>
    [SerializeField]
    private CardItemsArea _cardItemArea;

    /// <summary> 能量条区域 </summary>
    [SerializeField]
    private BattleEnergyBar _battleEnergyBar;

    /// <summary>
    /// 牌局倒计时区域
    /// </summary>
    [SerializeField]
    private BattleTimerArea _battleTimerArea;

    /// <summary>
    /// Set at the end of Init; StartCloseEvent uses it to decide whether any listeners need
    /// removing.
    /// </summary>
    private bool isInit;

    public void Init()
    {
        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.BattleCardDataManager_SlotCardChange), SlotCardChangeEvent);
        // The timer message goes straight to the child's RefreshTimer; the removal in
        // StartCloseEvent passes the same method group so it matches.
        Summoner.Messenger<TimerType>.AddListener(GameTools.ToName(MsgName.BattleCardManager_Timer), _battleTimerArea.RefreshTimer);
        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.BattleCardDataManager_RestoreCard), _cardItemArea.RestoreCardEvent);
        Summoner.Messenger<int, float>.AddListener(GameTools.ToName(MsgName.BattleCardDataManager_NextCardCountDown), _cardItemArea.RefreshCountDown);
        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.BattleCardDataManager_CardGoOn), _cardItemArea.CardGoOnEvent);
        Summoner.Messenger<float>.AddListener(GameTools.ToName(MsgName.BattleBoard_EnerayValueChange), _battleEnergyBar.EnerayValueChangeEvent);
        // Weather changes here only restyle the card slots; the weather icon itself is handled
        // elsewhere.
        Summoner.Messenger<EventsData>.AddListener(GameTools.ToName(MsgName.Battle_WeatherChange_Add), WeatherChangeAddEvent);
        Summoner.Messenger<EventsData>.AddListener(GameTools.ToName(MsgName.Battle_WeatherChange_Remove), WeatherChangeRemoveEvent);

        _battleEnergyBar.Init();
        _battleTimerArea.InitTime();
        SetEnemyInfo();
        isInit = true;
    }

    public override void StartCloseEvent()
    {
        // Closing before Init returns early, which also skips base.StartCloseEvent.
        if (!isInit)
        {
            return;
        }
        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.BattleCardDataManager_SlotCardChange), SlotCardChangeEvent);
        Summoner.Messenger<TimerType>.RemoveListener(GameTools.ToName(MsgName.BattleCardManager_Timer), _battleTimerArea.RefreshTimer);
        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.BattleCardDataManager_RestoreCard), _cardItemArea.RestoreCardEvent);
        Summoner.Messenger<int, float>.RemoveListener(GameTools.ToName(MsgName.BattleCardDataManager_NextCardCountDown), _cardItemArea.RefreshCountDown);
        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.BattleCardDataManager_CardGoOn), _cardItemArea.CardGoOnEvent);
        Summoner.Messenger<float>.RemoveListener(GameTools.ToName(MsgName.BattleBoard_EnerayValueChange), _battleEnergyBar.EnerayValueChangeEvent);
        Summoner.Messenger<EventsData>.RemoveListener(GameTools.ToName(MsgName.Battle_WeatherChange_Add), WeatherChangeAddEvent);
        Summoner.Messenger<EventsData>.RemoveListener(GameTools.ToName(MsgName.Battle_WeatherChange_Remove), WeatherChangeRemoveEvent);

        base.StartCloseEvent();
    }

    /// <summary>
    /// The selected card's cost updates the energy bar preview, and the card bar refreshes which
    /// slots are selectable.
    /// </summary>
    private void SlotCardChangeEvent(int selectCost)
    {
        _battleEnergyBar.SetSelectCardBar(selectCost);
        _cardItemArea.SetSelectCardInfo(selectCost);
    }

    private void WeatherChangeAddEvent(EventsData data)
    {
        // Each slot receives the event's cast type and icon name.
        _cardItemArea.SetCardWeather(data.TDEventsData.EventObjCastType, data.TDEventsData.EventIcon);
    }

    private void WeatherChangeRemoveEvent(EventsData data)
    {
        // NONE with an empty sprite name clears the weather mark on every slot.
        _cardItemArea.SetCardWeather(EventObjCastTypeName.NONE, string.Empty);
    }

    private void SetEnemyInfo()
    {
        BattlePlayerData data = Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData();
        // Widgets are found by fixed child paths under this board, so renaming those children
        // breaks the lookup.
        UILabel enemyName = GameTools.FindChildComponent<UILabel>(transform, "LeftArea/Root/EnemyName");
        UILabel guidName = GameTools.FindChildComponent<UILabel>(transform, "LeftArea/Root/GuidName");
        UISprite guildIcon = GameTools.FindChildComponent<UISprite>(transform, "LeftArea/Root/GuildIcon");
        // With no enemy data, all three widgets are blanked.
        if (data == null)
        {
            enemyName.text = string.Empty;
            guidName.text = string.Empty;
            guildIcon.spriteName = string.Empty;
        }
        else
        {
            enemyName.text = data.Name;
            TD_HeadPortraitData headPortraitData = null;
            // Players with no guild show the localized "No_Guild" text and the icon from portrait
            // entry 50001.
            if (string.IsNullOrEmpty(data.GuildName))
            {
                guidName.text = GameTools.ToLanguage("No_Guild");
                headPortraitData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(50001);
            }
            else
            {
                guidName.text = data.GuildName;
                headPortraitData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(data.GuildIconID);
            }

            // If the portrait lookup finds nothing, the sprite name is set to empty.
            guildIcon.spriteName = headPortraitData != null ? headPortraitData.IconName : string.Empty;
        }
    }
}
