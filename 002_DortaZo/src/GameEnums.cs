/*
 * Declares the game's global enums, a few plain data structs and one observer delegate, all
 * outside any namespace. Enums without explicit values number from 0 in declaration order, so
 * inserting or reordering a member shifts every later value and changes any number already stored
 * or compared. Several enums pin explicit numbers, define aliases that share a value, or start at
 * 1 so that 0 names no member. UIBoardType ties each board to a UILayerType through an attribute.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Members are implicitly numbered from TID = 0 to FriendlyBattleState = 77. That last member
/// shares its name with the separate FriendlyBattleState enum below, but the two are unrelated.
/// </summary>
public enum DisplayType
{
    TID,
    Icon_S,
    GuildIcon_S,
    Name_S,
    Level_I,
    Exp_I,
    Count_I,
    IsNew_I,
    InstanceID_I,
    IsHave_I,
    Price_I,
    Type_I,
    Desc_S,
    SkillDesc_S,
    State_O,
    PID,
    PackageID_I,
    Cost_I,
    CostStr_S,
    MaxCount_I,
    UpgradCostMoney_I,
    ProduceExp_I,
    Quality_I,
    MaxLevel_I,
    UnlockLevel_I,
    HeroData_ObjectData,
    HeroInfo_S,
    CardList_I_List,
    CardID,
    ObjectData_List,
    Arena_I,
    Trophy_I,
    GetCardCount_I,
    GuildName_S,
    CurrentHeroID_I,
    PlayerLevel,
    DonateNum_I,
    WinNum_I,
    ThreeStars_I,
    TrophyMax_I,
    FavouriteCardTID_I,
    HeadPortrait,
    LastLegendRanking_I,
    BestLegendRanking_I,
    LegendTrophy_I,
    BeLeftNum,
    BeLeftNumMax,
    IsCanBuy_B,
    PriceAll_I,
    StartTime,
    DuraTime,
    WinStart_I,
    MailID_S,
    Title_S,
    Context_S,
    PushPerson_S,
    PushPersonFamily_S,
    PushTime_L,
    Priority_I,
    IsRead_B,
    MailType_I,
    FamilyId_I,
    Mail_url_S,
    IsGetReward,
    MemberLV,
    Donated,
    Tag,
    GuildType,
    TrophyLimit,
    Obtain,
    ObtainLimit,
    IsMine,
    Index,
    GuildID,
    TargetName_S,
    Owner,
    Guest,
    FriendlyBattleState,
}

/// <summary>
/// The first four members match EventsTypeName by name and value (NONE 0, SNOW 1, RAIN 2, WIND 3),
/// so casting between the two keeps them. THUNDER 4 and SWAMP 5 cast to numbers that EventsTypeName
/// does not name.
/// </summary>
public enum EventObjCastTypeName
{
    NONE,
    SNOW,
    RAIN,
    WIND,
    THUNDER,
    SWAMP,
}

public enum EventsTypeName
{
    NONE,
    SNOW,
    RAIN,
    WIND,
}

/// <summary>
/// Waiting is 0, so an unassigned field of this type reads as Waiting.
/// </summary>
public enum FriendlyBattleState
{
    Waiting,
    Fighting,
    Ending,
}

/// <summary>
/// None is 0 and the default; the last member, Day_Quest, is 17.
/// </summary>
public enum FunctionType
{
    None,
    Shop,
    Card,
    Guild,
    Ranking,
    Achievement,
    ActivityLog,
    Mail,
    Skin,
    Video,
    PVE_Mail,
    Activity_GROWTH_FUND,
    Activity_SEVEN_LOGIN,
    Activity_MONTHLY_PACKAGE,
    Activity_FIRST_RECHARGE_DOUBLE,
    Activity_FIRST_RECHARGE_REWARD,
    Activity_REWARD_CODE,
    Day_Quest,
}

/// <summary>
/// None is 0; the last member, ChachResources_Finish, is 10.
/// </summary>
public enum GameInputType
{
    None,
    EnterLobby,
    ToBattleState,
    CancelQueue,
    OnLobbyBattlePVPBtn,
    ToEndGame,
    BattleStartOpenend,
    OpenBattleEndBoard,
    OnCloseBattleEndBtn,
    ReturnLobby,
    ChachResources_Finish,
}

/// <summary>
/// None is 0, the default of an unset field; EndGame is 16.
/// </summary>
public enum GameState
{
    None,
    Init,
    ChachResources,
    StartGame,
    Login,
    Lobby,
    BattleStartReady,
    BattleStart,
    Battle,
    PlayRecord,
    PVEBattle,
    BattleEnd,
    LoadingLobby,
    ReconnectionBattle,
    LoadingBattle,
    LoadingLogin,
    EndGame,
}

/// <summary>
/// UNKNOW is 0, so an unset value reads as it.
/// </summary>
public enum Gender
{
    UNKNOW,
    MALE,
    FEMALE,
}

public enum GuildPanelType
{
    Chat,
    Guild,
    Create,
    Search,
}

/// <summary>
/// GuildTabType and TabType share names but not numbers. Here System is 2, RequestCard 3 and Video
/// 4, while in TabType Request is 2, Video 3 and System 4. Casting one to the other by value
/// therefore mismatches names.
/// </summary>
public enum GuildTabType
{
    All,
    Chat,
    System,
    RequestCard,
    Video,
}

public enum HeadPortraitState
{
    Unlock,
    New,
    Locked,
}

/// <summary>
/// Starts at 1, so default(HeroPresentationContentType), which is 0, names no member.
/// </summary>
public enum HeroPresentationContentType
{
    Content = 1,
    Picture = 2,
    Location = 3,
    Reply = 4,
}

public enum IconTypeName
{
    Head,
    Guild,
}

/// <summary>
/// Values have gaps: 1 to 7, 11 to 14 and 21. A cast from 0, 8 or 15 yields an unnamed value for
/// which Enum.IsDefined returns false.
/// </summary>
public enum ItemDropType
{
    Gold = 1,
    Gems = 2,
    Exp = 3,
    Trophy = 4,
    RMB = 5,
    Level = 6,
    Arena = 7,
    Card = 11,
    Rare_Card = 12,
    Epic_Card = 13,
    Tale_Card = 14,
    Chest = 21,
}

/// <summary>
/// Listed in descending order 149, 148, 146, 145; declaration order has no effect on explicit
/// values, and 147 is not a member.
/// </summary>
public enum KeyType
{
    CardBoardOpen = 149,
    BattleCount = 148,
    ArenaLevelOne = 146,
    GoldMaxTips = 145,
}

/// <summary>
/// Starts at 1; 0 is not a member.
/// </summary>
public enum LanguageTypeName
{
    SimpleChinese = 1,
    TraditionalChinese = 2,
    English = 3,
}

public enum LevelBarIDName
{
    Default = 0,
    COMMONSOLDIER = 1,
    KINGSTOWER = 2,
    CAIHONGNIAO = 3,
}

public enum LobbyTopEffectType
{
    Exp,
    Gold,
    Gem,
}

/// <summary>
/// Numbered 1 to 3, with no member at 0.
/// </summary>
public enum MapLocationType
{
    Up = 1,
    Middle = 2,
    Down = 3,
}

/// <summary>
/// MyTreasureBox equals Left (1) and EnemyTreasureBox equals Right (2), so the aliases compare
/// equal. ToString on a shared value may return either name.
/// </summary>
public enum MapSideType
{
    Left = 1,
    Right = 2,
    MyTreasureBox = Left,
    EnemyTreasureBox = Right,
}

/// <summary>
/// Marked [Flags]: Main = 3 is Left | Right, so Main.HasFlag(MarkType.Left) and
/// Main.HasFlag(MarkType.Right) are both true, while None, 0, has no bits set.
/// </summary>
[Flags]
public enum MarkType
{
    None = 0,
    Left = 1,
    Right = 2,
    Main = 3,
}

/// <summary>
/// Implicitly numbered from None = 0 to ActivityChange = 133. Inserting a name in the middle
/// renumbers every name after it, so any number kept outside the enum would then point at a
/// different message.
/// </summary>
public enum MsgName
{
    None,
    GameFSMInputEvent,
    Battle_Score_Change,
    RegisterMsgFinish,
    Common_TeamInfoChange,
    Common_CardDataChange,
    Common_GameDataChange,
    Common_MallCardDataChange,
    Common_MallChestDataChange,
    Common_MallGemsDataChange,
    Common_MallGoldDataChange,
    Common_BattleChestDataChange,
    Common_FreeChestDataChange,
    Common_CrownChestDataChange,
    Common_HaveHeroChange,
    Common_TeamHeroChange,
    Common_ActivityLogDataChange,
    Common_DonateCardLogDataChange,
    Common_MailDetailDataChange,
    Common_MailDetailPveDataChange,
    Common_RankPlayerInfoDataChange,
    Common_RankFamilyInfoDataChange,
    Common_RankLastPlayerInfoDataChange,
    Common_PlayerHeadPortraitDataChange,
    Common_PlayerObjectDataChange,
    Common_GameStateChange,
    Common_MallMonthlyCardDataChange,
    SelectRewardBoard_OnClickPackageItemChange,
    SelectRewardBoard_SelectItemChange,
    ChangeNameBoard_ChangeNameSuccess,
    InputPresentNumberBoard_Return,
    LobbyTop_TopAlhphaEffect,
    LobbyTop_PlayGetEffect,
    LobbyTop_SwitchRefreshInfo,
    LobbyTop_LockScreen,
    GameUIShowManager_OnFinish,
    CardsArea_SelectCardChange,
    CardsArea_OnClickUseCard,
    CardsArea_CancelSelect,
    CardsArea_HeroSelectChange,
    CardsArea_MoveToFirstEpicHaveCard,
    CardsArea_MoveToHeroArea,
    CardsArea_HasCardSortChange,
    CardsArea_RefreshScrollViewPosition,
    OpenChest_Show,
    OnChestOpen,
    ShowReward_Show,
    LobbyBoard_PageIDChange,
    LobbyBoard_BattleChestChange,
    LobbyBoard_RefreshBatttleChestTime,
    LobbyBoard_InitPlayNewBattleChest,
    LobbyBoard_PlayNewBattleChest,
    LobbyBoard_FreeChestChange,
    LobbyBoard_RefreshFreeChestTime,
    LobbyBoard_CrownChestChange,
    LobbyBoard_RefreshCrownChestTime,
    RankingBoard_TabChange,
    RankingBoard_SeasonTimer,
    ActivityLogBoard_TabChange,
    ActivityLogBoard_CardView_TypeChange,
    ShoppingArea_RefreshPositionToMonthlyPaceage,
    ShoppingArea_RefreshPositionToGems,
    ShoppingArea_RefreshPositionToGold,
    ShoppingArea_RefreshMallCardTime,
    ShoppingArea_GemsBuy,
    ShoppingArea_GoldBuy,
    ShoppingArea_MonthlyBuy,
    ShoppingArea_RefreshMallCardRefreshData,
    ShoppingCardBoxBoard_BuyCardSucess,
    LoginBoard_AccountChange,
    BattleChatFaceBoard_ShowChat,
    BattleChatFaceBoard_ShowPveNpcChat,
    BattleCardManager_Timer,
    BattleBoard_EnerayValueChange,
    BattleCardDataManager_CardGoOn,
    BattleCardDataManager_NextCardCountDown,
    BattleCardDataManager_RestoreCard,
    BattleCardDataManager_DropCard,
    BattleCardDataManager_SlotCardChange,
    BattleCardDataManager_LastCardChange,
    DragObjectManager_DragObjectPosChange,
    Battle_WeatherChange_Add,
    Battle_WeatherChange_Remove,
    GuildStateChange,
    GuildPanelChange,
    GuildMgr_RequestCard,
    GuildMgr_Search,
    GuildMgr_DonateCard,
    GuildMgr_DonateCardShowEffect,
    GuildMgr_Speak,
    GuildMgr_Recommand,
    GuildMgr_OpenPlayerInfo,
    GuildMgr_ChangeTab,
    OtherGuildQuit,
    GuildOnlineChange,
    RequestNeedDelete,
    GuildPersonnelChange,
    GuildDailyChange,
    GuildPersonnelDelete,
    GuildMgr_Setting,
    GuildMgr_VideoShare,
    Guildmgr_FriendlyBattleApply,
    Guildmgr_FriendlyBattleAccept,
    GuildMgr_VideoDelete,
    Guildmgr_FriendlyBattleCancel,
    Guildmgr_FriendlyBattleEnd,
    GuildScoreChange,
    GuildMgr_DonateBeLimited,
    GuildMgr_CheckAvaliable,
    GuildMgr_DonaResetPointTimeRefresh,
    GuildMgr_DonaResetPointRefresh,
    GuildChatChange,
    RedPointEvent,
    Activity_MonthCardDataChange,
    NoviceGuide_Trigger,
    NoviceGuide_CurrentNoviceGuideChange,
    TalkingData_SetAccount,
    TalkingData_MallMoney,
    TalkingData_MonthlyPackageBuy,
    TalkingData_ChargeSuccess,
    TalkingData_RewardGEMS,
    TalkingData_GemsPurchase,
    TalkingData_CustomEvent,
    AssetBundleUpdateEvent,
    AssetBundleUpdate_CheckVersions,
    AssetBundleUpdate_Uncompressing,
    AssetBundleUpdate_UncompressOver,
    AssetBundleUpdate_Downloading,
    AssetBundleUpdate_DownloadOver,
    AssetBundleUpdate_DownloadError,
    AssetBundleUpdate_Progress,
    Achievement_Refresh,
    Notice_Refresh,
    ActivityChange,
}

/// <summary>
/// TwoWay is 0 and so the default.
/// </summary>
public enum NguiBindingDirection
{
    TwoWay,
    ModelToViewOnly,
    ViewToModelOnly,
}

/// <summary>
/// TakeFromModel is 0 and so the default.
/// </summary>
public enum NguiBindingInitialValue
{
    TakeFromModel,
    TakeFromView,
}

/// <summary>
/// A struct, so assignment copies its single int rather than sharing it.
/// </summary>
public struct NoviceGuideBattleData
{
    public int NoviceGuideBattleNumber;
}

/// <summary>
/// After Default = -1, implicit numbering continues at 0: OpenBoard 0, CloseBoard 1,
/// BattleChestTimerEnd 2, GroupComplete 3. These match TriggerType name for name, so casts between
/// the two keep names. default(NoviceTriggerTypeName) is therefore OpenBoard, not Default.
/// </summary>
public enum NoviceTriggerTypeName
{
    Default = -1,
    OpenBoard,
    CloseBoard,
    BattleChestTimerEnd,
    GroupComplete,
}

/// <summary>
/// args is params, so a call with only eventName gets an empty array. Passing a literal null as the
/// second argument makes args itself null.
/// </summary>
public delegate void ObserverDelegate(string eventName, params object[] args);

public enum OpenTypeName
{
    Normal,
    PlayerLvUp,
    AreaLvUp,
    HeroLvUp,
}

public enum PersonnelInfoType
{
    Reject,
    Accept,
    Join,
    Promote,
    Demote,
    Leave,
    Kick,
}

public enum PlayerTypeName
{
    None,
    Player_A,
    Player_B,
}

/// <summary>
/// Copying the struct copies ID and the Vector3 position, which is itself a struct.
/// </summary>
public struct ProjectileFireInfo
{
    public int ID;
    public Vector3 Pos;
}

/// <summary>
/// Cards is a List reference, so copying the struct shares that same list. A default value has
/// Cards set to null and every int set to 0.
/// </summary>
public struct PveChallengeBattleData
{
    public List<int> Cards;
    public int HeroID;
    public int MainTowerID;
    public int ArenaTowerID;
    public int NpcLevel;
}

public enum RankingType
{
    None,
    Player,
    Guild,
    LastPlayer,
}

/// <summary>
/// Common aliases Normal at 1, and the next implicit value follows that alias, so Rare is 2, Epic 3
/// and Legendary 4; None is 0.
/// </summary>
public enum RarityType
{
    None,
    Normal,
    Common = Normal,
    Rare,
    Epic,
    Legendary,
}

/// <summary>
/// Passed as the first argument of IUpdabePanel.RefreshUI; Tips is 0 and UpdatingProgress is 4.
/// </summary>
public enum RefreshUpdatePanelEventName
{
    Tips,
    ExtractResourceProgress,
    ExtractResourceFinish,
    CheckUpdating,
    UpdatingProgress,
}

/// <summary>
/// Values step by 50 from GuildBoardShow 0 to TopMessengeShow 150.
/// </summary>
public enum ShowPriorityType
{
    GuildBoardShow = 0,
    PlayNewBattleChest = 50,
    ArenaShowBoard = 100,
    TopMessengeShow = 150,
}

/// <summary>
/// Numbered in listed order, from None 0 to SkillCD 6.
/// </summary>
public enum SkillStateType
{
    None,
    BornCD,
    SkillStart,
    PreTime,
    SkillRelease,
    SkillInterval,
    SkillCD,
}

public enum SkillTriggerType
{
    Attack,
    Cycle,
    MoveCycle,
    Die,
}

public enum TabType
{
    All,
    Chat,
    Request,
    Video,
    System,
}

/// <summary>
/// Shares NONE = 0 with TalkingDataRewardGemsType, but the shared names differ in number: BattleBox
/// is 1 here and 2 there, and ShopBox is 2 here and 3 there.
/// </summary>
public enum TalkingDataGemsPurchaseType
{
    NONE,
    BattleBox,
    ShopBox,
    ShopCoin,
    BuyUseGams,
    ChangeName,
}

public enum TalkingDataRewardGemsType
{
    NONE,
    FreeBox,
    BattleBox,
    ShopBox,
    Achievement,
    Quest,
    Mail,
    ShopFristBuy,
    Monthly,
}

public enum TimerType
{
    RefreshTime,
    Tips_XX_Countdown,
    RefreshTimeTen,
    Tips_TimeAreaTypeChange,
    Tips_12BattleEnd,
}

/// <summary>
/// Same names and numbers, 0 to 3, as NoviceTriggerTypeName, which adds Default = -1.
/// </summary>
public enum TriggerType
{
    OpenBoard,
    CloseBoard,
    BattleChestTimerEnd,
    GroupComplete,
}

/// <summary>
/// Gems is 1 and MonthlyPackage is 2; 0 names no member.
/// </summary>
public enum TypeName
{
    Gems = 1,
    MonthlyPackage = 2,
}

public enum UCommonDisplayFunName
{
    SetUDisplayState,
    BeHit,
    BackHurt,
    UpdateHp,
    SetEnable,
    UpdateBuff,
    ShowEffect,
    ConfineTo,
    ShowUI,
    ShowModel,
    PlayAnimation,
}

/// <summary>
/// Each member carries a Board attribute naming its UILayerType. The member's own number is only
/// its position (LobbyBoard 0, LobbyCardBoard 1 and so on), so the layer comes from the attribute,
/// not from the value.
/// </summary>
public enum UIBoardType
{
    [Board(UILayerType.Lobby)]
    LobbyBoard,
    [Board(UILayerType.Function)]
    LobbyCardBoard,
    [Board(UILayerType.Function)]
    LobbyShoppingBoard,
    [Board(UILayerType.Function)]
    GuildChatBoard,
    [Board(UILayerType.Function)]
    Guild_RecommandBoard,
    [Board(UILayerType.Function)]
    Guild_Board,
    [Board(UILayerType.MainMenu)]
    MainMenuBoard,
    [Board(UILayerType.Function0)]
    AchievementBoard,
    [Board(UILayerType.Function0)]
    ActivityBoard,
    [Board(UILayerType.Function0)]
    ActivityMainBoard,
    [Board(UILayerType.Function0)]
    MailBoard,
    [Board(UILayerType.Function0)]
    Activity_ContinueLoginBoard,
    [Board(UILayerType.Function0)]
    Activity_GrowthFundBoard,
    [Board(UILayerType.Function0)]
    Activity_FirstRechargeGiftBoard,
    [Board(UILayerType.Function0)]
    Activity_GiftKeyBoard,
    [Board(UILayerType.Function0)]
    Activity_FirstBuyDoubleBoard,
    [Board(UILayerType.Function0)]
    Activity_MonthCardBoard,
    [Board(UILayerType.Function0)]
    QusetBoard,
    [Board(UILayerType.LobbyTop)]
    LobbyTopBoard,
    [Board(UILayerType.LobbyTop)]
    PlayerTopBoard,
    [Board(UILayerType.Function2)]
    ArenaBoard,
    [Board(UILayerType.Function2)]
    RankingBoard,
    [Board(UILayerType.Function2)]
    SelectLanguageBoard,
    [Board(UILayerType.Function2)]
    BattleStartBoard,
    [Board(UILayerType.Function2)]
    BattleEndBoard,
    [Board(UILayerType.Function2)]
    BattleEndPveBoard,
    [Board(UILayerType.Function2)]
    BattleEndRecBoard,
    [Board(UILayerType.Function2)]
    ChestInfoBoard,
    [Board(UILayerType.Function2)]
    BattleStartReadyBoard,
    [Board(UILayerType.Function2)]
    LoginBoard,
    [Board(UILayerType.Function2)]
    CardInfoBoard,
    [Board(UILayerType.Function2)]
    ShoppingBoxBoard,
    [Board(UILayerType.Function2)]
    ShoppingCardBoxBoard,
    [Board(UILayerType.Function2)]
    ShoppingChestBoxBoard,
    [Board(UILayerType.Function2)]
    PlayerProfileBoard,
    [Board(UILayerType.Function2)]
    ActivityLogBoard,
    [Board(UILayerType.Function2)]
    MessageMoneyBoxBoard,
    [Board(UILayerType.Function2)]
    ArenaInfoBoard,
    [Board(UILayerType.Function2)]
    BattleUIBoard,
    [Board(UILayerType.Function2)]
    CardUpgradeBoard,
    [Board(UILayerType.Function2)]
    InputBoxBoard,
    [Board(UILayerType.Function2)]
    PlayerLevelUpBoard,
    [Board(UILayerType.Function2)]
    HeroInfoBoard,
    [Board(UILayerType.Function2)]
    PlayerHeadPortraitBoard,
    [Board(UILayerType.Function2)]
    HeroPresentationBoard,
    [Board(UILayerType.Function2)]
    ArenaShowBoard,
    [Board(UILayerType.Function2)]
    InfoMenuBoard,
    [Board(UILayerType.Function2)]
    VersusResultBoard,
    [Board(UILayerType.Function2)]
    VideoShareBoard,
    [Board(UILayerType.Function2)]
    ShowRewardBoard,
    [Board(UILayerType.Function2)]
    ChangeNameBoard,
    [Board(UILayerType.Function2)]
    LobbySubMenuBoard,
    [Board(UILayerType.Function2)]
    SelectRewardBoard,
    [Board(UILayerType.Function2)]
    BattlePveCloseBoard,
    [Board(UILayerType.Function2)]
    Guild_AskFriendliesBoard,
    [Board(UILayerType.Function2)]
    Guild_RequestCardBoard,
    [Board(UILayerType.Function2)]
    Guild_CreateSettingBoard,
    [Board(UILayerType.Function2)]
    Guild_SearchBoard,
    [Board(UILayerType.Function2)]
    Guild_SendMailBoard,
    [Board(UILayerType.Function2)]
    Guild_InfoBoard,
    [Board(UILayerType.OpenChest)]
    OpenChestBoard,
    [Board(UILayerType.Loading)]
    LoadingBoard,
    [Board(UILayerType.Loading)]
    BattleChatFaceBoard,
    [Board(UILayerType.MessageTips)]
    MessageTips,
    [Board(UILayerType.MessageTips)]
    TopMessageBoard,
    [Board(UILayerType.MessageTips)]
    CardInfoTipsBoard,
    [Board(UILayerType.MessageTips)]
    NoticeBoard,
    [Board(UILayerType.MessageTips)]
    TextTipBoard,
    [Board(UILayerType.MessageTips)]
    CardPropTipsBoard,
    [Board(UILayerType.NewbieGuide)]
    NoviceGuideBoard,
    [Board(UILayerType.NewbieGuide)]
    BattleTowerNoviceGuideBoard,
    [Board(UILayerType.NewbieGuide)]
    OpenGuideEnergyBoard,
    [Board(UILayerType.HttpLoading)]
    HttpLoadingBoard,
    [Board(UILayerType.MessageBox)]
    MessageBoard,
}

/// <summary>
/// Values rise in declared order from Lobby 0 to MessageBox 11000, with uneven gaps (1000, 1200,
/// 1500, 2500, 2800 ...). Comparing two layers by value therefore follows the listed order.
/// </summary>
public enum UILayerType
{
    Lobby = 0,
    Function = 1000,
    MainMenu = 1200,
    Function0 = 1500,
    LobbyTop = 2500,
    Function2 = 2800,
    OpenChest = 6000,
    Loading = 7000,
    NewbieGuide = 8000,
    MessageTips = 9000,
    HttpLoading = 10000,
    MessageBox = 11000,
}

public enum UnitMoveState
{
    None,
    SetNavigate,
    Navigating,
    Move,
}

public enum UnitSoundTypeName
{
    PutStart,
    PutEnd,
    Move,
    SkillStart,
    SkillAttack,
    SkillProcess,
    SkillEnd,
    SkillHit,
    SkillBuff,
    TargetDie,
    Die,
    Active,
    UnActive,
    Charge,
    JumpStart,
    JumpEnd,
    ShieldDisappear,
}

/// <summary>
/// Runing aliases Run at 2, and CoolDown is then set explicitly to 3. Disappear jumps to 99, so 14
/// to 98 are unnamed.
/// </summary>
public enum UnitState
{
    None = 0,
    Idle = 1,
    Run = 2,
    Runing = Run,
    CoolDown = 3,
    Attack = 4,
    Die = 5,
    Win = 6,
    Charge = 7,
    Flop = 8,
    Active = 9,
    UnActive = 10,
    MoveTo = 11,
    StartJump = 12,
    EndJump = 13,
    Disappear = 99,
}

/// <summary>
/// Default is 0, and the named types run from 1 to 9 with explicit values.
/// </summary>
public enum UnitTypeName
{
    Default = 0,
    KINGSTOWER = 1,
    ARENATOWER = 2,
    GROUND = 3,
    AIR = 4,
    BUILDING = 5,
    ELECTROMAGNETIC_TOWER = 6,
    HELL_TOWER = 7,
    THUNDER = 8,
    SWAMP = 9,
}

/// <summary>
/// Each state's number equals that of the matching input in UpdateStateInput, from
/// DownloadVersionsFCFile 1 with DownloadVersionsFCFile_Finish 1 through Updating 6 with
/// Update_Finish 6. Init and None both hold 0.
/// </summary>
public enum UpdateResState
{
    Init,
    DownloadVersionsFCFile,
    ExtractResource,
    DownloadFCFile,
    CheckNeedUpdateFiles,
    WaitConfirmUpdate,
    Updating,
}

/// <summary>
/// Numbered 0 to 6 in listed order, the same count as UpdateResState.
/// </summary>
public enum UpdateStateInput
{
    None,
    DownloadVersionsFCFile_Finish,
    ExtractResource_Finish,
    DownloadFCFile_Finish,
    CheckNeedUpdateFile_Finish,
    WaitConfirmUpdate_Finish,
    Update_Finish,
}
