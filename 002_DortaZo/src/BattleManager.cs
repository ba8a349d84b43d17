/*
 * Runs a whole battle as a per-frame state machine: a Start method records the battle type and
 * mode and moves the state from None to Init, Init loads the scene and sets up mode data,
 * LoadScene waits for loading and then builds the units and timers, Fight ticks every battle
 * subsystem, and End or Stop hand results off and drop back to None. Units and skills to spawn are
 * first queued with AddInitUnitData and AddInitSkillData and are built only in LoadScene. Static
 * flags such as BType, BMode, HasTimer and NpcPutCard are shared with other classes and steer
 * which branches each state takes. Card plays go to the server in PVP and are resolved locally
 * into units or spells in PVE. Effects, sounds, cached objects and unit views are reached through
 * ReflectManager calls into BattleManagerDisplayAPI, looked up by function name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Summoner;
using DortaZo;

public class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    /// <summary>
    /// 开始战斗
    /// </summary>
    public static void StartReadyPVP()
    {
        // Only the type is recorded and the ready board is shown; the battle state is not touched,
        // so this does not start the Init step.
        BType = BattleType.PVP;
        SocketClient.Instance.SendEnterTeam();
        BattleStartReadyBoard.Show();
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    public static void ReconnectionPVP()
    {
        // Both flags stay set until the End or Stop state resets IsReconnection to false.
        IsReconnection = true;
        BType = BattleType.PVP;
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    public static void StartFriendlyPVP()
    {
        BType = BattleType.PVP;
    }

    /// <summary>
    /// Chosen by the Start and reconnection methods; Update, PutCard and JudgmentResult branch on
    /// it. Clear does not reset it.
    /// </summary>
    public static BattleType BType;

    /// <summary>
    /// Read only while the Init state runs for PVE battles, to pick which of InitPVE,
    /// InitNoviceGuide or InitPveChallenge fills in the NPC data and flags.
    /// </summary>
    public static BattleMode BMode;

    /// <summary>
    /// These four flags are static and are not reset by Clear. The PVE mode initializers overwrite
    /// them before the LoadScene state reads HasTimer, HasOverTime and HasDoubleMana to arm the
    /// battle timers.
    /// </summary>
    public static bool HasTimer = true;//是否有计时器
    public static bool HasOverTime = true;//是否有超时惩罚
    public static bool HasDoubleMana = true;//是否有双倍水晶
    public static bool HasProtocol = false;//是否启动协议

    /// <summary>
    /// When true, the PVE NPC AI is set up during scene loading and ticked each Fight frame; every
    /// PVE initializer in this class sets it to true.
    /// </summary>
    public static bool NpcPutCard = false;//是否有Npc上牌

    public static bool IsReconnection = false;//是否是重连

    private bool _isShowUI = false;

    /// <summary>
    /// While true, Update returns at once, so no state changes, timers, AI or energy advance;
    /// SetState(Init) clears it.
    /// </summary>
    public bool Pause;

    /// <summary>
    /// The NPC fields below are filled by one of the three PVE mode initializers during scene
    /// loading. A field that an initializer leaves alone keeps the value from the previous battle.
    /// </summary>
    public List<int> PveNpcCards
    {
        get;
        private set;
    }
    public int PveNpcHeroID
    {
        get;
        private set;
    }
    public string PveNpcName
    {
        get;
        private set;
    }
    public string PveNpcGuildName
    {
        get;
        private set;
    }
    public int PveNpcGuildIconID
    {
        get;
        private set;
    }
    public int PveNpcLevel
    {
        get;
        private set;
    }
    public int PVENPCMainTowerID
    {
        get;
        private set;
    }
    public int PVENPCArenaTowerID
    {
        get;
        private set;
    }
    public int PveGetChestID
    {
        get;
        private set;
    }
    /// <summary>
    /// False for novice and challenge battles and true for training battles.
    /// </summary>
    public bool IsShowClose
    {
        get;
        private set;
    }

    public string BattleScene { get; private set; }

    /// <summary>
    /// Picks the scene background in the Init state. PVE battles call InitBattle(false, 0, 0) just
    /// before loading, so they always load the common background with map level 0.
    /// </summary>
    public bool IsWeather
    {
        get;
        private set;
    }

    public int MapLevel
    {
        get;
        private set;
    }

    public float BattleStartTime
    {
        get;
        private set;
    }

    /// <summary>
    /// Setting this pushes the new value to every AI at once through UAIManage, so views never keep
    /// a stale setting.
    /// </summary>
    public bool IsShowUI
    {
        get
        {
            return _isShowUI;
        }
        set
        {
            _isShowUI = value;
            Singleton<UAIManage>.Instance.SetAllAIShowUI(_isShowUI);
        }
    }

    /// <summary>
    /// Changed only through SetState, Update and Clear; SetState accepts Init only from None.
    /// </summary>
    private BattleState _battleState = BattleState.None;
    public BattleState State
    {
        get
        {
            return _battleState;
        }
    }


    /// <summary>
    /// Queued unit and skill data for the next battle. CreatePlayerUnit spawns from them, InitUnit
    /// pre-caches their prefabs, RefreshEggCount reads InitUnitData, and Clear empties both lists.
    /// </summary>
    private List<UCommonData> InitUnitData = new List<UCommonData>();

    private List<UCommonData> InitSkillData = new List<UCommonData>();

    /// <summary>
    /// Set by StartNoviceGuideBattle and StartPveChallengeBattle and read later, inside the
    /// scene-load callback, by the matching initializer.
    /// </summary>
    private NoviceGuideBattleData NoviceGuideData;

    private PveChallengeBattleData PveChallengeData;

    /// <summary>
    /// Each frame runs the branch for the current state; most branches end by moving to the next
    /// state, so Init through End each run for a single frame, LoadScene repeats until loading
    /// finishes, and Fight repeats until something calls SetState.
    /// </summary>
    private void Update()
    {
        if (Pause)
        {
            return;
        }
        switch (_battleState)
        {
            case BattleState.None:
                {
                    // AI keeps ticking outside a battle too, for example after End has set the
                    // end-of-battle AI state.
                    Singleton<UAIManage>.Instance.Update();
                } break;
            case BattleState.Init:
                {
                    // The game state machine is told to enter battle before any battle data is
                    // built.
                    Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.ToBattleState);
                    if (BType == BattleType.PVE)
                    {
                        InitBattle(false, 0, 0);
                    }
                    Singleton<BattleMapDataManage>.Instance.InitBattleMap();
                    // The callback runs when the loader calls it, while the state below is set to
                    // LoadScene at once, so LoadScene polls Loaded rather than assuming the
                    // callback has finished.
                    SingletonMonoBehaviour<LoadingManager>.Instance.LoadingBattleScene(() =>
                    {
                        if (BType == BattleType.PVE)
                        {
                            // The mode initializer runs first, so the NPC fields and flags it sets
                            // are in place before CreatePVEPlayerData and the NPC AI set-up below
                            // run.
                            switch (BMode)
                            {
                                case BattleMode.PVE_Training:
                                    {
                                        InitPVE();
                                    }
                                    break;
                                case BattleMode.PVE_NoviceGuide:
                                    {
                                        InitNoviceGuide();
                                    }
                                    break;
                                case BattleMode.PVE_ChallengeBattle:
                                    {
                                        InitPveChallenge();
                                    }
                                    break;
                            }
                        }

                        switch (BType)
                        {
                            case BattleType.PVE:
                                {
                                    Singleton<BattlePlayerManage>.Instance.CreatePVEPlayerData();
                                    if (NpcPutCard)
                                    {
                                        Singleton<BattlePveAIManager>.Instance.InitBattlePveAIManager();
                                    }
                                    SingletonMonoBehaviour<BattleCardDataManager>.Instance.Open();
                                }
                                break;
                            case BattleType.PVP:
                                SingletonMonoBehaviour<BattleCardDataManager>.Instance.Open();
                                break;
                            case BattleType.REC:
                                break;
                        }

                        // Prefabs are cached only after player data exists, because CacheUnit asks
                        // the local player data for each unit's prefab key.
                        InitUnit();
                    }, IsWeather ? TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Events_Background").Value : TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Common_Background").Value, MapLevel);
                    GameLog.Log(GameLog.GameLogType.Battle, "BattleManager Update() _battleState=BattleState.Init >>> BattleState.LoadScene-------------------------------- T=" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff"));
                    _battleState = BattleState.LoadScene;
                } break;
            case BattleState.LoadScene:
                {
                    if (SingletonMonoBehaviour<LoadingManager>.Instance.Loaded)
                    {
                        // The order matters here: the display layer is set up before
                        // CreatePlayerUnit creates unit views through it, and the loading board
                        // closes only after the units exist.
                        BattleManagerDisplay.Init();
                        SingletonMonoBehaviour<BattleManager>.Instance.CreatePlayerUnit();
                        BattleMask.AddBattleMask();
                        UIMgr.Close(UIBoardType.LoadingBoard);
                        BGMManager.RandomPlayBattleBGM();
                        GameLog.Log(GameLog.GameLogType.Battle, "BattleManager Update() _battleState=BattleState.LoadScene >>> BattleState.Fight-------------------------------- T=" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff"));
                        if (BType == BattleType.PVE)
                        {
                            // Config lengths are in milliseconds and the timers take seconds, so a
                            // value of 180000 becomes 180 seconds. The start timer is set whenever
                            // HasTimer is true, and the end-of-normal-time check and double-mana
                            // switch are added only when their own flags are true.
                            if (HasTimer)
                            {
                                SingletonMonoBehaviour<BattleCardDataManager>.Instance.SetStartTimer(int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("game_timelen_normal_ty_1").Value));
                                if (HasOverTime)
                                {
                                    BattleTimer.Instance.AddTimer("battle_normal_time", int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("game_timelen_normal_ty_1").Value) * 0.001f, 1, null, NormalGameCallBack);
                                }
                                if (HasDoubleMana)
                                {
                                    BattleTimer.Instance.AddTimer("battle_double_time_start", int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("game_timelen_double_start_ty_1").Value) * 0.001f, 1, null, DoubleManaCallBack);
                                }
                            }
                        }
                        else if (BType == BattleType.PVP)
                        {
                            // In PVP no local timers are armed; the client only reports to the
                            // server that it is ready.
                            SocketClient.Instance.SendGameReady();
                        }
                        _battleState = BattleState.Fight;
                    }
                } break;
            case BattleState.Fight:
                {
                    // PVP applies the actions received from the server, and PVE instead lets the
                    // NPC play cards. After that both share the same tick order: timers, unit AI,
                    // projectiles, energy, then match time.
                    if (BType == BattleType.PVP)
                    {
                        Singleton<BattleProtocolManager>.Instance.UpdateAction();
                    }
                    else if (BType == BattleType.PVE)
                    {
                        if (NpcPutCard)
                        {
                            Singleton<BattlePveAIManager>.Instance.UpdateNpcState();
                        }
                    }
                    BattleTimer.Instance.UpdateTimer();
                    Singleton<UAIManage>.Instance.Update();
                    Singleton<ProjectileAIManage>.Instance.Update();
                    SingletonMonoBehaviour<BattleCardDataManager>.Instance.UpdateEnergy();
                    SingletonMonoBehaviour<BattleCardDataManager>.Instance.UpdateTime();
                } break;
            case BattleState.End:
                {
                    GameLog.Log(GameLog.GameLogType.Battle, "BattleManager Update() _battleState=BattleState.End >>> BattleState.None-------------------------------- T=" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff"));
                    // Egg counts decide the result: 1 means the local player has more, -1 means
                    // the enemy has more, 0 is a draw. For example 2 against 1 gives winner 1, and
                    // the enemy becomes the loser.
                    int mainCount = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().HasEggCount;
                    int enemyCount = Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData().HasEggCount;
                    int winner = mainCount > enemyCount ? 1 : mainCount != enemyCount ? -1 : 0;

                    PlayerTypeName loserType = winner == 1 ? Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData().PlayerType : winner == 0 ? PlayerTypeName.None : Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().PlayerType;
                    // A count of 3 is the most RefreshEggCount can give, so additional is true
                    // when either side took all three eggs.
                    bool additional = mainCount == 3 || enemyCount == 3;

                    if (BType == BattleType.PVE)
                    {
                        if (Battle.Instance != null)
                        {
                            Battle.Instance.PlayBattleEndAnimator();
                        }
                        // One more AI tick after the end animation starts, because the Fight
                        // branch no longer runs.
                        Singleton<UAIManage>.Instance.Update();

                        SingletonMonoBehaviour<BattleCardDataManager>.Instance.TimeAreaType = GameTimePartType.GAME_TIMEPART_GAMEOVER;
                        // A chest is offered only on a PVE win; a loss or a draw passes 0.
                        int chestId = winner == 1 ? SingletonMonoBehaviour<BattleManager>.Instance.PveGetChestID : 0;
                        Singleton<BattleEndMgr>.Instance.SetInfo(Singleton<BattlePlayerManage>.Instance.GetMyPlayerData(), Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData(), winner, mainCount, enemyCount, 0, chestId);
                    }
                    Singleton<UAIManage>.Instance.SetBattleEndAIState(additional, loserType);
                    SingletonMonoBehaviour<SoundManage>.Instance.DelInstance();
                    IsReconnection = false;
                    _battleState = BattleState.None;
                } break;
            case BattleState.Stop:
                {
                    // Stop leaves the battle without computing a winner or filling BattleEndMgr,
                    // unlike End, and tells the game state machine that the end screen was closed.
                    GameLog.Log(GameLog.GameLogType.Battle, "BattleManager Update() _battleState=BattleState.Stop >>> BattleState.None-------------------------------- T=" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff"));
                    Singleton<BattleChatFaceMgr>.Instance.Close();
                    Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.OnCloseBattleEndBtn);

                    SingletonMonoBehaviour<BattleCardDataManager>.Instance.TimeAreaType = GameTimePartType.GAME_TIMEPART_GAMEOVER;
                    SingletonMonoBehaviour<SoundManage>.Instance.DelInstance();
                    IsReconnection = false;
                    _battleState = BattleState.None;
                } break;
        }
    }
    /// <summary>
    /// Fired once when the double-mana start time is reached; it changes the energy refill interval
    /// to the Game_Mana_Regen_2 config value.
    /// </summary>
    private void DoubleManaCallBack(float time)
    {
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.RefreshPowerIncTime(int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Game_Mana_Regen_2").Value));
    }
    /// <summary>
    /// Runs when normal time ends. If JudgmentResult already ended the battle, nothing else
    /// happens. On a tie the game moves into the sudden-death phase, and a second timer of
    /// game_timelen_dieonce_ty_1 milliseconds ends the battle when it runs out, whatever the score.
    /// </summary>
    private void NormalGameCallBack(float time)
    {
        bool isResult = JudgmentResult();
        if (!isResult)
        {
            SingletonMonoBehaviour<BattleCardDataManager>.Instance.TimeAreaTypeChange(int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("game_timelen_dieonce_ty_1").Value), GameTimePartType.GAME_TIMEPART_DIE_AT_ONCE);
            BattleTimer.Instance.AddTimer("battle_die_time", int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("game_timelen_dieonce_ty_1").Value) * 0.001f, 1, null, DieonceGameCallBack);
        }
    }

    private void DieonceGameCallBack(float time)
    {
        SetState(BattleState.End);
    }

    /// <summary>
    /// Tears down every battle subsystem, object cache, building area and HUD child, then removes
    /// this singleton instance, so the next Instance access gets a fresh manager. Static flags such
    /// as BType and HasTimer are not reset here.
    /// </summary>
    public void Clear()
    {
        _battleState = BattleState.None;
        IsWeather = false;
        MapLevel = 0;
        BattleStartTime = 0;
        InitUnitData.Clear();
        InitSkillData.Clear();
        Singleton<BattleProtocolManager>.Instance.Clear();
        BattleTimer.Instance.RemoveAllTimer();
        Singleton<DisplayManage>.Instance.Clear();
        Singleton<EventsDataManage>.Instance.Clear();
        Singleton<BattlePlayerManage>.Instance.Clear();
        Singleton<ProjectileAIManage>.Instance.Clear();
        Singleton<SpellsDataManage>.Instance.Clear();
        Singleton<UAIManage>.Instance.Clear();
        Singleton<UDataManage>.Instance.Clear();
        SingletonMonoBehaviour<ObjCache>.Instance.ClearAllObjCacheData();
        SingletonMonoBehaviour<UnitRootManage>.Instance.Clear();
        SingletonMonoBehaviour<UnitRootManage>.Instance.DelInstance();
        Singleton<HeartbeatManage>.Instance.SetNewRefreshTime();
        SingletonMonoBehaviour<MapPositionManager>.Instance.ClearBuildingArea();
        NGUITools.DestroyChildren(HUDRoot.go.transform);
        Singleton<BattlePveAIManager>.Instance.Clear();
        PveNpcCards = null;
        this.DelInstance();
    }

    /// <summary>
    /// 判断结果
    /// </summary>
    private bool JudgmentResult()
    {
        bool ret = false;
        switch (BType)
        {
            case BattleType.PVE:
                {
                    int mainCount = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().HasEggCount;
                    int enemyCount = Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData().HasEggCount;
                    if (mainCount != enemyCount)
                    {
                        ret = true;
                        SetState(BattleState.End);
                    }
                }
                break;
        }
        return ret;
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="pos"></param>
    /// <param name="rotion"></param>
    /// <param name="scale"></param>
    /// <param name="layer"></param>
    public void PlayEffect(string effectName, Vector3 pos, Quaternion rotion, Vector3 scale, int layer, string sound = "", Transform parentTransform = null,Transform targetTransform = null)
    {
        // Like the other display helpers below, this forwards its arguments in order to the
        // BattleManagerDisplayAPI function found under the given name, so argument order must
        // match that function.
        ReflectManager.Invoke<BattleManagerDisplayAPI>(BattleManagerDisplayFunName.PlayEffect, effectName, pos, rotion, scale, layer, sound, parentTransform, targetTransform);
    }

    /// <summary>
    /// 显示冷却标识
    /// </summary>
    /// <param name="showTime"></param>
    /// <param name="targetPos"></param>
    public void ShowUICoolDown(float showTime, Vector3 targetPos)
    {
        ReflectManager.Invoke<BattleManagerDisplayAPI>(BattleManagerDisplayFunName.ShowUICoolDown, showTime, targetPos);
    }

    /// <summary>
    /// 获取UI _uiRoot
    /// </summary>
    /// <param name="path"></param>
    /// <param name="prefab"></param>
    /// <param name="pos"></param>
    /// <param name="scale"></param>
    /// <param name="cacheSize"></param>
    /// <returns></returns>
    public GameObject AddCacheObj(string path, string prefab, Vector3 pos, Vector3 scale, Quaternion rotation, int cacheSize = 1)
    {
        var obj = ReflectManager.Invoke<BattleManagerDisplayAPI>(BattleManagerDisplayFunName.AddCacheObj, path, prefab, pos, scale, rotation, cacheSize);
        // The reflected call returns an object; anything that is not a GameObject comes back as
        // null.
        return obj as GameObject;
    }

    /// <summary>
    /// 删除缓冲区里面的obj
    /// </summary>
    /// <param name="key"></param>
    /// <param name="obj"></param>    
    public void DelCacheObj(string key, GameObject obj)
    {
        ReflectManager.Invoke<BattleManagerDisplayAPI>(BattleManagerDisplayFunName.DelCacheObj, key, obj);
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="unitSoundId"></param>
    /// <param name="type"></param>
    /// <param name="loop"></param>
    public void PlaySound(int unitSoundId, UnitSoundTypeName type, bool loop = false)
    {
        ReflectManager.Invoke<BattleManagerDisplayAPI>(BattleManagerDisplayFunName.PlaySound, unitSoundId, type, loop);
    }

    /// <summary>
    /// 创建技能栏
    /// </summary>
    /// <param name="item"></param>
    public void CreateSkill(UCommonData item)
    {
        // A spell unit is created only when the skill table has the SkillID; otherwise an error is
        // logged and nothing is added.
        TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(item.SkillID);
        if (skillData != null)
        {
            AddSpellsUnit(item);
        }
        else
        {
            GameLog.LogError(GameLog.GameLogType.Battle, "BattlePlayerManage CreateSkill() no skillData skillID=" + item.SkillID);
        }
    }

    /// <summary>
    /// 战斗开始前加载数据,此处为非战斗中添加数据
    /// </summary>
    /// <param name="uData"></param>
    public void AddUnit(UCommonData uData)
    {
        // Nothing is created unless UDataManage accepts the data. The first switch picks the view
        // class and the second picks the AI, so hell, thunder and swamp units get their own views
        // but share UCommonAI, while the electromagnetic tower gets its own view and AI.
        if (Singleton<UDataManage>.Instance.AddUData(uData))
        {
            Type displayType = null;
            UBaseAI ai = null;
            switch (uData.MData.UnitType)
            {
                case UnitTypeName.KINGSTOWER:
                case UnitTypeName.ARENATOWER:
                case UnitTypeName.GROUND:
                case UnitTypeName.AIR:
                case UnitTypeName.BUILDING:
                    displayType = typeof(UCommonDisplay);
                    break;
                case UnitTypeName.ELECTROMAGNETIC_TOWER:
                    displayType = typeof(UElectromagneticTowerDisplay);
                    break;
                case UnitTypeName.HELL_TOWER:
                    displayType = typeof(UHellTowerDisplay);
                    break;
                case UnitTypeName.THUNDER:
                    displayType = typeof(UThunderDisplay);
                    break;
                case UnitTypeName.SWAMP:
                    displayType = typeof(USwampDisplay);
                    break;
            }
            ReflectManager.Invoke<BattleManagerDisplayAPI>(BattleManagerDisplayFunName.CreateUnit, uData, displayType);

            switch (uData.MData.UnitType)
            {
                case UnitTypeName.KINGSTOWER:
                case UnitTypeName.ARENATOWER:
                case UnitTypeName.GROUND:
                case UnitTypeName.AIR:
                case UnitTypeName.BUILDING:
                case UnitTypeName.HELL_TOWER:
                case UnitTypeName.THUNDER:
                case UnitTypeName.SWAMP:
                    ai = new UCommonAI(uData);
                    break;
                case UnitTypeName.ELECTROMAGNETIC_TOWER:
                    ai = new UElectromagneticTowerAI(uData);
                    break;
            }
            Singleton<UAIManage>.Instance.AddUAI(ai);
        }
    }

    /// <summary>
    /// 添加技能
    /// </summary>
    /// <param name="spData"></param>
    public void AddSpellsUnit(UCommonData spData)
    {
        // The same accept-then-create steps as AddUnit, always with the spell view and USpellsAI.
        if (Singleton<UDataManage>.Instance.AddUData(spData))
        {
            ReflectManager.Invoke<BattleManagerDisplayAPI>(BattleManagerDisplayFunName.CreateUnit, spData, typeof(USpellsDisplay));
            Singleton<UAIManage>.Instance.AddUAI(new USpellsAI(spData));
        }
    }

    /// <summary>
    /// 设置战斗战斗状态
    /// </summary>
    /// <param name="state"></param>
    public bool SetState(BattleState state)
    {
        GameLog.Log(GameLog.GameLogType.Battle, "BattleManager SetState() state=" + state + " current_state=" + _battleState);
        if (state == BattleState.Init && _battleState != BattleState.None)
        {
            return false;
        }
        _battleState = state;
        if (_battleState == BattleState.Init)
        {
            Pause = false;
        }
        return true;
    }

    /// <summary>
    /// 初始化战斗
    /// </summary>
    /// <param name="isWeather"></param>
    /// <param name="mapLevel"></param>
    /// <param name="battleStartTime"></param>
    public void InitBattle(bool isWeather, int mapLevel, float battleStartTime)
    {
        // Used here only with (false, 0, 0) for PVE; the other values are supplied by callers
        // outside this class.
        IsWeather = isWeather;
        MapLevel = mapLevel;
        BattleStartTime = battleStartTime;
    }

    /// <summary>
    /// 添加初始化UnitData
    /// </summary>
    /// <param name="id"></param>
    /// <param name="mark"></param>
    /// <param name="playerType"></param>
    /// <param name="tbid"></param>
    /// <param name="postion"></param>
    /// <param name="scale"></param>
    /// <param name="quaternion"></param>
    /// <param name="hp"></param>
    /// <param name="maxhp"></param>
    /// <param name="maxshield"></param>
    /// <param name="borntime"></param>
    /// <param name="uState"></param>
    public void AddInitUnitData(int id, int mark, PlayerTypeName playerType, int tbid, Vector3 postion, Vector3 scale, Quaternion quaternion, int hp, int maxhp, int maxshield, int borntime, UnitState uState)
    {
        // Data is only queued here; the unit is built later by CreatePlayerUnit in the LoadScene
        // state. The born time arrives in milliseconds, so 1500 becomes a cool-down of 1.5
        // seconds, and HP is set through SetHp while MaxHP is set directly.
        UCommonData uData = new UCommonData();
        uData.ID = id;
        uData.Mark = mark;
        uData.Player = playerType;
        uData.UnitDataID = tbid;
        uData.Position = postion;
        uData.Scale = scale;
        uData.Angle = quaternion;
        uData.SetHp(hp);
        uData.MaxHP = maxhp;
        uData.MaxShield = maxshield;
        uData.FlopTime = 0;
        uData.CoolDownTime = borntime * 0.001f;
        uData.SetState(uState);
        InitUnitData.Add(uData);
    }

    /// <summary>
    /// 添加初始化技能数据
    /// </summary>
    /// <param name="id"></param>
    /// <param name="playerType"></param>
    /// <param name="postion"></param>
    /// <param name="skillID"></param>
    /// <param name="speed"></param>
    public void AddInitSkillData(int id, PlayerTypeName playerType, Vector3 postion, int skillID, float speed)
    {
        // Queued skill data starts Active at unit scale with no rotation; only the speed,
        // position, owner and skill vary.
        UCommonData uData = new UCommonData();
        uData.ID = id;
        uData.Player = playerType;
        uData.Position = postion;
        uData.Scale = Vector3.one;
        uData.Angle = Quaternion.identity;
        uData.SkillID = skillID;
        uData.MoveSpeed = speed;
        uData.SetState(UnitState.Active);
        InitSkillData.Add(uData);
    }

    /// <summary>
    /// 创建玩家单位
    /// </summary>
    public void CreatePlayerUnit()
    {
        // Units are built before skills, and each item goes through AddUnit or CreateSkill, which
        // may refuse it.
        foreach (UCommonData item in InitUnitData)
        {
            AddUnit(item);
        }
        foreach (UCommonData item in InitSkillData)
        {
            CreateSkill(item);
        }
    }

    /// <summary>
    /// 刷新蛋的数量
    /// </summary>
    /// <param name="pData"></param>
    public void RefreshEggCount(BattlePlayerData pData)
    {
        // Counts how many of the opposing side's marked towers are no longer alive, starting from
        // 3 and subtracting one for each living one found. For example, with the enemy left and
        // main towers alive and the right one destroyed, count becomes 1 and the mask becomes None
        // | Right. If no living enemy main tower is found, the count is set to 3 whatever the side
        // towers show.
        PlayerTypeName playerType = pData.PlayerType;
        int count = 3;
        bool hasMain = false;
        MarkType leftMark = MarkType.Left;
        MarkType rightMark = MarkType.Right;
        foreach (UCommonData item in InitUnitData)
        {
            // Units with Mark 0 are not towers for this count and are skipped.
            if (item.Mark != 0)
            {
                if (item.Player != playerType)
                {
                    if (!item.IsDie())
                    {
                        MarkType markType = (MarkType)item.Mark;
                        switch (markType)
                        {
                            case MarkType.Left:
                                count--;
                                leftMark = MarkType.None;
                                break;
                            case MarkType.Right:
                                count--;
                                rightMark = MarkType.None;
                                break;
                            case MarkType.Main:
                                count--;
                                hasMain = true;
                                break;
                        }
                    }
                }
            }
        }
        // A side's mark stays in the mask only when no living enemy tower with that mark was
        // found.
        pData.Mask = leftMark | rightMark;
        pData.HasEggCount = !hasMain ? 3 : count;
    }

    private void InitNoviceGuide()
    {
        // Every NPC value comes from the novice battle table row for the guide number. If the row
        // is missing, an error is logged and every field keeps its earlier value.
        TD_NoviceBattleData noviceBattleData = TD_NoviceBattleDataManage.Instance.GetTD_NoviceBattleData(NoviceGuideData.NoviceGuideBattleNumber);
        if (null == noviceBattleData)
        {
            GameLog.LogError(GameLog.GameLogType.Error, "[Error]BattleManager::StartNoviceGuideBattle.noviceBattleData is not exist id = " + NoviceGuideData.NoviceGuideBattleNumber);
            return;
        }
        TD_FightObjectNPCData tD_NPCData = TD_FightObjectNPCDataManage.Instance.GetTD_FightObjectNPCData(noviceBattleData.CardAry);
        Singleton<BattlePveAIManager>.Instance.PosInfo = tD_NPCData.PosInfo;
        Singleton<BattlePveAIManager>.Instance.AIFightTime = noviceBattleData.AIFightTime;
        IsShowClose = false;
        PveNpcCards = tD_NPCData.Cards;
        PveNpcHeroID = noviceBattleData.HeroId;
        PveNpcName = GameTools.ToLanguage(noviceBattleData.HeroName);
        PveGetChestID = noviceBattleData.ChestId;
        PveNpcLevel = noviceBattleData.AILevel;
        PveNpcGuildName = GameTools.ToLanguage("GENERAL_Croods_Guild");
        PveNpcGuildIconID = 50002;//此处为硬代码 50002为部落联军 res/GuildIcons/50002.png
        PVENPCMainTowerID = noviceBattleData.MainTowerId;
        PVENPCArenaTowerID = noviceBattleData.GuildTowerId;
        // Unlike training and challenge battles, the table row decides whether the battle timer,
        // sudden death and double mana are used.
        HasTimer = noviceBattleData.BattleTime;
        HasOverTime = noviceBattleData.DieonceTime;
        HasDoubleMana = noviceBattleData.DoubleTime;
        HasProtocol = false;
        NpcPutCard = true;
    }

    private void InitPVE()
    {
        // The NPC opponent is drawn at random from the entries stored for the player's level, and
        // then a hero is drawn at random from that entry's hero list. If no entries exist for the
        // level, the method logs an error and returns before any NPC data is changed.
        int level = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Level_I);
        bool hasLevelNPCData = TD_FightObjectNPCDataManage.Instance.TD_FightObjectNPCDatasMap.TryGetValue(level, out List<TD_FightObjectNPCData> tD_FightObjectNPCDatas);
        if (false == hasLevelNPCData)
        {
            GameLog.LogError(GameLog.GameLogType.Error, "[Error]BattleManager::InitPVE. TD_FightObjectNPCDatasMap has not the key = " + level);
            return;
        }
        int index = UnityEngine.Random.Range(0, tD_FightObjectNPCDatas.Count);
        var tD_FightObjectNPCData = tD_FightObjectNPCDatas[index];
        var heroIDList = tD_FightObjectNPCData.HeroIDList;
        int HeroIDIndex = UnityEngine.Random.Range(0, heroIDList.Count);
        int npcHeroID = heroIDList[HeroIDIndex];
        TD_HeroData heroData = TD_HeroDataManage.Instance.GetTD_HeroData(npcHeroID);
        if (null == heroData)
        {
            GameLog.LogError(GameLog.GameLogType.Error, "[Error]BattleManager::InitPVE. heroData is not exist! npcHeroID = " + npcHeroID);
            return;
        }
        IsShowClose = true;
        Singleton<BattlePveAIManager>.Instance.PosInfo = tD_FightObjectNPCData.PosInfo;
        Singleton<BattlePveAIManager>.Instance.AIFightTime = AIFightTimeName.Normal;
        PveNpcCards = tD_FightObjectNPCData.Cards;
        PveNpcName = GameTools.ToLanguage(heroData.Name);
        PveNpcHeroID = heroData.id;
        PveNpcLevel = level;
        TD_LevelData levelData = TD_LevelDataManage.Instance.GetTD_LevelData(level);
        if (null != levelData)
        {
            var towerIDs = levelData.GetHeroTowersID(npcHeroID);
            // Tower IDs are taken only when the level data lists at least two for this hero, the
            // first for the main tower and the second for the arena tower; otherwise the previous
            // tower IDs stay.
            if (1 < towerIDs.Count)
            {
                PVENPCMainTowerID = towerIDs[0];
                PVENPCArenaTowerID = towerIDs[1];
            }
        }
        HasTimer = true;
        HasOverTime = true;
        HasDoubleMana = true;
        HasProtocol = false;
        NpcPutCard = true;
    }

    private void InitPveChallenge()
    {
        // The cards, level and towers come straight from the challenge data passed to
        // StartPveChallengeBattle; only the hero name is looked up in the hero table.
        TD_HeroData heroData = TD_HeroDataManage.Instance.GetTD_HeroData(PveChallengeData.HeroID);
        if (null == heroData)
        {
            GameLog.LogError(GameLog.GameLogType.Error, "[Error]BattleManager::StartPveChallengeBattle.heroData is not exist id = " + PveChallengeData.HeroID);
            return;
        }
        Singleton<BattlePveAIManager>.Instance.AIFightTime = AIFightTimeName.Normal;
        IsShowClose = false;
        PveNpcCards = PveChallengeData.Cards;
        PveNpcHeroID = PveChallengeData.HeroID;
        PveNpcName = GameTools.ToLanguage(heroData.Name);
        PveNpcLevel = PveChallengeData.NpcLevel;
        PVENPCMainTowerID = PveChallengeData.MainTowerID;
        PVENPCArenaTowerID = PveChallengeData.ArenaTowerID;
        // When the end board closes, the result type is sent to the server together with the
        // current PVE battle mail ID.
        Singleton<BattleEndMgr>.Instance.PveOnCloseCallBack = (wintype) =>
        {
            HttpProtocol.Send_C2SPveEndFight(SingletonObserver<MailMgr>.Instance.CurrentPveBattleMailID, wintype);
        };
        HasTimer = true;
        HasOverTime = true;
        HasDoubleMana = true;
        // Of the three PVE modes, only the challenge battle sets HasProtocol to true.
        HasProtocol = true;
        NpcPutCard = true;
    }

    /// <summary>
    /// 初始化obj缓冲区
    /// </summary>
    private void InitUnit()
    {
        // Each queued unit and skill gets one cached prefab, and then all player cards are cached,
        // so these objects exist before the battle begins.
        foreach (UCommonData item in InitUnitData)
        {
            CacheUnit(item);
        }
        foreach (UCommonData item in InitSkillData)
        {
            CacheUnit(item);
        }
        Singleton<BattlePlayerManage>.Instance.CacheAllPlayerCards();
    }

    /// <summary>
    /// 缓冲对象
    /// </summary>
    /// <param name="uData"></param>
    private void CacheUnit(UCommonData uData)
    {
        // A unit with no owner keeps an empty key and uses the bare prefab name; with key K and
        // prefab P the cached name is K_P.
        string playerKey = string.Empty;
        if (uData.Player != PlayerTypeName.None)
        {
            playerKey = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().GetUnitTypeName(uData.Player);
        }
        string strType = string.Empty;
        string prefabName = string.Empty;
        // Unit data whose table Type is 3 is cached under the name Spells instead of its model
        // prefab. When MData is missing, an error is logged and an empty prefab name is passed to
        // the cache.
        if (uData.TDUnitData.Type != 3)
        {
            if (uData.MData != null)
            {
                strType = uData.MData.UnitType.ToString();
                prefabName = string.IsNullOrEmpty(playerKey) ? uData.MData.PrefabName : playerKey + "_" + uData.MData.PrefabName;
            }
            else
            {
                GameLog.LogError(GameLog.GameLogType.Battle, "BattleManager InitObjCache() MData==null id=" + uData.ID + " ModelID=" + uData.ModelID);
            }
        }
        else
        {
            strType = "Spells";
            prefabName = string.IsNullOrEmpty(playerKey) ? strType : playerKey + "_" + strType;
        }
        SingletonMonoBehaviour<ObjCache>.Instance.AddObjCache("Prefab/Character/", prefabName, 1);
    }

    /// <summary>
    /// 上牌
    /// </summary>
    /// <param name="itemid"></param>
    /// <param name="pos"></param>
    /// <param name="index"></param>
    public void PutCard(int itemid, Vector3 pos, int index)
    {
        // In PVP the play is only sent to the server. In PVE it is checked against current energy
        // here; when the card is missing or energy is short, DropCardResult is not called at all.
        if (BType == BattleType.PVP)
        {
            SocketClient.Instance.SendPutItem(itemid, pos, index);
        }
        else if (BType == BattleType.PVE)
        {
            bool hasNext = SingletonMonoBehaviour<BattleCardDataManager>.Instance.GetCardData(index, out TD_CardsData cData);
            bool isPutCard = false;
            if (null != cData && SingletonMonoBehaviour<BattleCardDataManager>.Instance.EnergyValue >= cData.Cost)
            {
                // The flag returned by GetCardData routes the play to PutMirrorCard, which needs
                // LastCardData to exist; without it the play fails. Otherwise the card is placed
                // directly as the local Player_A.
                if (hasNext)
                {
                    if (null != SingletonMonoBehaviour<BattleCardDataManager>.Instance.LastCardData)
                    {
                        isPutCard = PutMirrorCard( itemid, cData, pos, PlayerTypeName.Player_A);
                    }
                    else
                    {
                        isPutCard = false;
                    }
                }
                else
                {
                    isPutCard = PutUnit( cData, pos, PlayerTypeName.Player_A);
                }
                SingletonMonoBehaviour<BattleCardDataManager>.Instance.DropCardResult(itemid, isPutCard, index);
            }
        }
    }

    /// <summary>
    /// 放置单位
    /// </summary>
    /// <param name="cData"></param>
    /// <param name="pos"></param>
    /// <param name="playerType"></param>
    /// <returns></returns>
    public bool PutUnit(TD_CardsData cData, Vector3 pos, PlayerTypeName playerType)
    {
        // The result is true whenever the card's summon ID is found in the unit table, even for
        // the permanent type, which places nothing.
        bool result = false;
        TD_UnitData uData = TD_UnitDataManage.Instance.GetTD_UnitData(cData.SummonId);
        if (uData != null)
        {
            switch (uData.Type)
            {
                case (int)TD_UnitDataType.TD_BUILDING_TYPE: /** 建(例：炸弹人。。防御型炮塔。) */
                case (int)TD_UnitDataType.TD_SOLDIER_TYPE:  /** 兵(例：骷髅。。哥布林。。メ俍鹫) */
                    // The cool-down marker uses the unit's born time, in milliseconds, turned into
                    // seconds.
                    SingletonMonoBehaviour<BattleManager>.Instance.ShowUICoolDown(uData.Borntime * 0.001f, pos);
                    AddUnit(cData, pos, playerType, uData);
                    break;
                case (int)TD_UnitDataType.TD_FOOTSTOOL_TYPE:  /** 脚垫(例：丛林。。电磁层) */
                    Singleton<BattlePlayerManage>.Instance.CreatePEVSpells(cData.SummonId, uData.SkillId1, playerType, pos);
                    break;
                case (int)TD_UnitDataType.TD_MIXED_TYPE:  /** 魔法结合(icon) */
                    AddUnit(cData, pos, playerType, uData);
                    break;
                case (int)TD_UnitDataType.TD_PERMANENT_TYPE:  /** 常驻(icon) */
                    break;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// 添加单位
    /// </summary>
    /// <param name="cData"></param>
    /// <param name="cardPos"></param>
    /// <param name="playerType"></param>
    /// <param name="uData"></param>
    private void AddUnit(TD_CardsData cData, Vector3 cardPos, PlayerTypeName playerType, TD_UnitData uData)
    {
        // One unit is created for each offset that SinCosStr2PointList builds from the card's
        // summon positions and radius; each offset is added to the drop point. Every unit starts
        // at full HP (HP and max HP both set from the table) in the Flop state.
        List<Vector3> posList = GameTools.SinCosStr2PointList(cData.SummonPos, cData.SummonRadiu, playerType);
        for (int index = 0, multiple = posList.Count; index < multiple; index++)
        {
            Vector3 pos = cardPos + posList[index];
            Singleton<BattlePlayerManage>.Instance.CreatePVEPlayerUnit(playerType, cardPos, cData.SummonId, pos, Vector3.one, Quaternion.identity, uData.HP, uData.HP, uData.ShieldHP, uData.Borntime, uData.Speed, UnitState.Flop);
        }
    }

    /// <summary>
    /// 放置镜像卡牌
    /// </summary>
    /// <param name="itemid"></param>
    /// <param name="cData"></param>
    /// <param name="pos"></param>
    /// <param name="playerType"></param>
    /// <returns></returns>
    private bool PutMirrorCard(int itemid, TD_CardsData cData, Vector3 pos, PlayerTypeName playerType)
    {
        bool result = false;
        TD_CardsData spellCardData = TD_CardsDataManage.Instance.GetTD_CardsData(itemid);
        if (spellCardData != null)
        {
            // MirrorLv holds one level per rarity, split by the first character of
            // AppConst.Separator, and the entry at Rarity - 1 is used. Only rarities up to the
            // number of entries are handled.
            string[] strLvAry = spellCardData.MirrorLv.Split(AppConst.Separator[0]);

            if (cData.Rarity <= strLvAry.Length)
            {
                int srcCardLevel = 0;
                if (int.TryParse(strLvAry[cData.Rarity - 1], out srcCardLevel))
                {
                    // The new ID keeps all but the last two digits of the card ID and puts the
                    // mirror level there: card 2305 with level 7 gives 2307.
                    int newCardID = cData.CardID / 100 * 100 + srcCardLevel;
                    var cardsData = TD_CardsDataManage.Instance.GetTD_CardsData(newCardID);
                    if (null != cardsData)
                    {
                        result = PutUnit(cardsData, pos, playerType);
                    }
                    else
                    {
                        GameLog.LogError(GameLog.GameLogType.Battle, "BattleManager PutMirrorCard() newCardID=" + newCardID + " no cardsData Error!!!");
                    }
                }
                else
                {
                    GameLog.LogError(GameLog.GameLogType.Battle, "BattleManager PutMirrorCard() itemid=" + itemid + " Rarity=" + cData.Rarity + " int.TryParse Error!!!");
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 开始训练战斗
    /// </summary>
    public void StartPVE()
    {
        // The type and mode are written even when SetState refuses Init because a battle is
        // already running.
        BType = BattleType.PVE;
        BMode = BattleMode.PVE_Training;
        if (SetState(BattleState.Init))
        {
            GameLog.Log(GameLog.GameLogType.Battle, "BattleManager StartPVE() ----------------------------------------------------");
        }
    }

    /// <summary>
    /// 开始新手引导战斗
    /// </summary>
    /// <param name="data"></param>
    public void StartNoviceGuideBattle(NoviceGuideBattleData data)
    {
        BType = BattleType.PVE;
        BMode = BattleMode.PVE_NoviceGuide;
        // The guide data is stored before the state change; InitNoviceGuide reads it later, during
        // scene loading.
        NoviceGuideData = data;
        if (SetState(BattleState.Init))
        {
            GameLog.Log(GameLog.GameLogType.Battle, "BattleManager StartNoviceGuideBattle() ----------------------------------------------------");
        }
    }

    /// <summary>
    /// 开始挑战战斗
    /// </summary>
    /// <param name="data"></param>
    public void StartPveChallengeBattle(PveChallengeBattleData data)
    {
        BType = BattleType.PVE;
        BMode = BattleMode.PVE_ChallengeBattle;
        // Like the novice guide, the data waits here until the scene-load callback calls
        // InitPveChallenge.
        PveChallengeData = data;
        if (SetState(BattleState.Init))
        {
            GameLog.Log(GameLog.GameLogType.Battle, "BattleManager StartPveChallengeBattle() ----------------------------------------------------");
        }
    }
}
