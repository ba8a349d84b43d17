using System;
using System.Collections.Generic;
using UnityEngine;
using System.Threading;
using Summoner;
/// <summary>
/// 游戏的逻辑处理单例。
/// </summary>
public class GameLogic : NguiDataContext
{
    private static GameLogic _gameLogic;
    #region FSM
    /// <summary>
    /// 游戏主状态机
    /// </summary>
    private FSM.FSM<GameState> _gameFSM = new FSM.FSM<GameState>();
    /// <summary>
    /// 游戏输入类型
    /// </summary>
    private GameInputType _inputType;
    #endregion
    public GameObject arenaObj;
    public static GameState LogicState
    {
        get
        {
            return _gameLogic._gameFSM.CurrentStateID;
        }
    }

    #region Init and Start
    private void Awake()
    {
        _gameLogic = this;
    }
    private void Start()
    {
        InitFSM();
    }
    private void OnDestroy()
    {
        Messenger<GameInputType>.RemoveListener(GameTools.ToName(MsgName.GameFSMInputEvent), Input);
    }
    #endregion

    #region GameFSM
    /// <summary>
    /// 初始化游戏主状态机
    /// </summary>
    private void InitFSM()
    {
        CreateState_Init();
        CreateState_ChachResources();
        CreateState_StartGame();
        CreateState_Login();
        CreateState_Lobby();
        CreateState_BattleStartReady();
        CreateState_BattleStart();
        CreateState_Battle();
        CreateState_BattleEnd();
        CreateState_PVEBattle();
        CreateState_PlayRecord();
        CreateState_LoadingLobby();
        CreateState_LoadingBattle();
        CreateState_ReconnectionLoadingBattle();
        CreateState_LoadingLogin();
        CreateState_EndGame();
        _gameFSM.Start(GameState.Init);
    }
    private void Update()
    {
        // Return  
#if UNITY_ANDROID
        if(UnityEngine.Input.GetKeyUp(KeyCode.Escape))
        {
            SdkHelper.Instance.exitSDK();
            return;
        }
#endif
        _gameFSM.Update();
    }
    private void Input(GameInputType inputType)
    {
        _inputType = inputType;
    }
    private void ResetFSMInputInfo()
    {
        _inputType = GameInputType.None;
    }
    #region FSMCreateState
    /// <summary>
    ///  创建资源初始化状态
    /// </summary>
    private void CreateState_Init()
    {
        _gameFSM.CreateState(GameState.Init, null, () =>
        {
            AssetBundleUpdateBoard.Init();
            if(Config.Instance.OutLogTxt)
            { 
                gameObject.AddComponent<OutLog>();
            }
            UIMgr.InitUI("Boards", transform);
            Config.Instance.Init();
            SdkHelper.Instance.Init();
#if UNITY_STANDALONE_WIN
            Application.targetFrameRate = 300;
#else
            Application.targetFrameRate = 30;
#endif
            Application.runInBackground = true;
            _context = GameManager.Instance;
            _inputType = GameInputType.None;
            Messenger<GameInputType>.AddListener(GameTools.ToName(MsgName.GameFSMInputEvent), Input);
        }, null)
            .AddTransition(() =>
            {
                return true;
            }, GameState.ChachResources);
    }
    /// <summary>
    /// 创建资源统一加载状态
    /// </summary>
    private void CreateState_ChachResources()
    {
        _gameFSM.CreateState(GameState.ChachResources, null, () =>
        {
            SingletonMonoBehaviour<UpdateFSM>.Instance.Initialize();
        }, null).AddTransition(() =>
        {
            return _inputType == GameInputType.ChachResources_Finish;
        }, GameState.StartGame);
    }
    /// <summary>
    /// 创建开始游戏状态
    /// </summary>
    private void CreateState_StartGame()
    {
        _gameFSM.CreateState(GameState.StartGame, null, () =>
        {
            StartGame();
        }, null).AddTransition(() =>
        {
            return true;
        }, GameState.LoadingLogin);
    }

    private void StartGame(bool isInit = true)
    {
        Debug.Log("GameLogic StartGame() isInit=" + isInit);

        if(isInit)
        {
            Singleton<TickInfoManager>.Instance.Stop = false;
            TalkingDataManager.Init(Config.Instance.TalkingDataAppid);
            GameLogInstance.Init();
            SingletonMonoBehaviour<Timer>.Instance.Init();
            SingletonMonoBehaviour<NewTimer.Timer>.Instance.Init();
            GameTools.g_TrieFilter.Init(TD_LanguageFilterDataManage.Instance.List);
            SingletonMonoBehaviour<LocalizationManage>.Instance.InitLocalization();
            SingletonMonoBehaviour<LocalNotificationMgr>.Instance.InitLocalNotification();
            ShowRewardBoard.UpdateShowRewardEvent(true);
        }
        else
        {
            SingletonMonoBehaviour<GameMgr>.Instance.GameLoginFinish = false;
            AssetBundleUpdateBoard.Init();
            Singleton<TickInfoManager>.Instance.Stop = true;
            SingletonMonoBehaviour<NoviceGuideManager>.Instance.DelInstance();
            GameLogInstance.UnInit();
            Timer.RemoveAllTimer();
            NewTimer.Timer.RemoveAllTimer();

            SingletonMonoBehaviour<LocalizationManage>.Instance.DelInstance();
            SingletonMonoBehaviour<LocalNotificationMgr>.Instance.DelInstance();

            ShowRewardBoard.UpdateShowRewardEvent(false);

            SingletonMonoBehaviour<SocketClient>.Instance.Close();
            SingletonMonoBehaviour<BattleManager>.Instance.Clear();
            UIMgr.CloseAll();
            foreach (Transform singleTemp in RootMgr.SingletonRoot)
            {
                if(singleTemp.name == "ResourceManager")
                {
                    continue;
                }
                UnityEngine.Object.Destroy(singleTemp.gameObject);
            }
        }
    }

    /// <summary>
    /// 创建LoadingLogin状态
    /// </summary>
    private void CreateState_LoadingLogin()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.LoadingLogin, null, LoadingLogin_Enter, null);
        tempState.AddTransition(() =>
        {
            return SingletonMonoBehaviour<LoadingManager>.Instance.Loaded;
        }, GameState.Login);
    }
    private void LoadingLogin_Enter()
    {
        LoadingManager loadMgr = SingletonMonoBehaviour<LoadingManager>.Instance;
        List<string> initAssetList = new List<string>();
        initAssetList.Add("config/gamelogprefab");

        initAssetList.Add("Boards/LoginBoard");
        initAssetList.Add("prefab/datamanage/td_languagefilterdatamanageprefab");
        initAssetList.Add("prefab/datamanage/td_language_schdatamanageprefab");
        loadMgr.LoadingEmptyScene(null, "Loading_bg", initAssetList);
        AssetBundleUpdateBoard.CloseBoard();
    }
    /// <summary>
    /// 创建 Login状态
    /// </summary>
    private void CreateState_Login()
    {

        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.Login, null, Login_Enter, Login_Exist);
        tempState.AddTransition(() =>
        {
            //进入大厅
            return _inputType == GameInputType.EnterLobby;
        }, GameState.LoadingLobby);
        tempState.AddTransition(() =>
        {
            //进入战斗
            return _inputType == GameInputType.ToBattleState;
        }, GameState.ReconnectionBattle);
        tempState.AddTransition(() =>
        {
            //退出游戏
            return _inputType == GameInputType.ToEndGame;
        }, GameState.EndGame);
    }
    /// <summary>
    /// 进入Login状态执行
    /// </summary>
    private void Login_Enter()
    {
        Singleton<LoginMgr>.Instance.Open();
        UIMgr.Close(UIBoardType.LoadingBoard);
    }

    private void Login_Exist()
    {
        ResetFSMInputInfo();
        Singleton<LoginMgr>.Instance.Close();
    }

    /// <summary>
    /// 创建LoadingLobby状态
    /// </summary>
    private void CreateState_LoadingLobby()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.LoadingLobby, null, LoadingLobby_Enter, LoadingLobby_Exist);
        tempState.AddTransition(() =>
        {
            return SingletonMonoBehaviour<LoadingManager>.Instance.Loaded;
        }, GameState.Lobby);
    }
    private void LoadingLobby_Enter()
    {
        HttpProtocol.GetKeyValue();
        HttpProtocol.Send_C2SUnlocking();
        HttpProtocol.Send_C2SSelAllChest();
        HttpProtocol.Send_C2SAchievementList();
        HttpProtocol.Send_C2SQuestList();
        HttpProtocol.Send_C2SActivityTotal(true);
        HttpProtocol.Send_C2STickInfo();
        HttpProtocol.Send_C2SPlayerHeadPortraitNew();
        HttpProtocol.Send_C2SPlayerHeadPortraitList();
        HttpProtocol.Send_C2SRecordTitleData();
        HttpProtocol.Send_C2S_MallCardRefresh(1);
        HttpProtocol.Send_C2SMailDetailPve();
        if (Singleton<BattleEndMgr>.Instance.BattleEndType == BattleEndType.GuildPVP)
        {
          GameUIShowManager.Instance.AddUIShowAction(GameUIShowData.GetData(SingletonObserver<GuildManager>.Instance.Open, GameState.Lobby, ShowPriorityType.GuildBoardShow));       
        }
        LoadingManager loadMgr = SingletonMonoBehaviour<LoadingManager>.Instance;
        List<string> initAssetList = new List<string>();
        initAssetList.Add("boards/lobbyboard");
        initAssetList.Add("effect");
        initAssetList.Add("model");
        initAssetList.Add("boards/noviceguideboard");
        initAssetList.Add("Sound/BGM_Main_01");
        initAssetList.Add("Sound/BGM_Main_02");
		loadMgr.LoadingEmptyScene(null, "Loading_bg", initAssetList);
        GameTools.PlaySound("UI_WindowOpen_MainUI", 1f, 1f);
    }
    private void LoadingLobby_Exist()
    {
        ResetFSMInputInfo();
    }
    /// <summary>
    /// 创建 Lobby状态
    /// </summary>
    private void CreateState_Lobby()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.Lobby, Lobby_Update, Lobby_Enter, Lobby_Exist);
        tempState.AddTransition(() =>
        {
            return _inputType == GameInputType.ToEndGame;
        }, GameState.EndGame);
        tempState.AddTransition(() =>
        {
            //进入Battle
            return _inputType == GameInputType.OnLobbyBattlePVPBtn;
        }, GameState.BattleStartReady);
        tempState.AddTransition(() =>
        {
            //进入Battle
            return _inputType == GameInputType.ToBattleState;
        }, GameState.LoadingBattle);
    }

    private void Lobby_Update()
    {
        Singleton<TickInfoManager>.Instance.Update();
        Singleton<HeartbeatManage>.Instance.Update();
    }

    private void Lobby_Enter()
    {
        if (Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Tutor_Switch", false))
        {
            SingletonMonoBehaviour<NoviceGuideManager>.Instance.InitNewbieGuide();
        }

        GameManager.Instance.LobbyBoardContext.Open();

        UIMgr.Close(UIBoardType.LoadingBoard);
        CreateArena();

        Debug.Log("GameManager.Instance.LobbyBoardContext.Open() 00000000000000000000000000 T=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff"));

        CheckOrderTimer.CheckOrderID();
        Singleton<NoticeManager>.Instance.DoFirstOpen();
       
        OpenChestBoard.UpdateOpenChestEnvent(true);
        Messenger<GameState>.Broadcast(GameTools.ToName(MsgName.Common_GameStateChange), GameState.Lobby);
        BGMManager.RandomPlayLoobyBGM();
        
        OneOpenGameEvent();
    }

    private void Lobby_Exist()
    {
        Debug.Log("GameManager.Instance.LobbyBoardContext.Close() 00000000000000000000000000 T=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff"));
        ResetFSMInputInfo();
        GameManager.Instance.LobbyBoardContext.Close();
        OpenChestBoard.UpdateOpenChestEnvent(false);
        BGMManager.StopBGM(false);
    }
    /// <summary>
    /// 创建或者不创建Lobby中竞技场场景
    /// </summary>
    private void CreateArena()
    {
        int ArenaID = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Arena_I);
        string arenaName = "Arena_" + ArenaID;
        bool isCreateNewArena = true;
        //銷毀舊場景
        if (null != arenaObj)
        {
            if (arenaObj.name != arenaName)
            {
                DestroyImmediate(arenaObj);
                isCreateNewArena = true;
            }
            else
            {
                isCreateNewArena = false;
            }
        }
        if (isCreateNewArena)
        {
            string arenaPath = "Prefab/Arena/Arena_" + ArenaID;
            GameObject sourceObj = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<GameObject>(arenaPath, arenaName);
            if (null == sourceObj)
            {
                Debug.LogError("[Error]GameLogic::CreateArena(). Area Object is not exist! AreaName = " + arenaName);
                return;
            }
            arenaObj = Instantiate(sourceObj);
            arenaObj.name = arenaName;
        }
    }

    /// <summary>
    /// 第一次进大厅的时候,出界面的逻辑
    /// </summary>
    bool isOneOpenGame = true;
    private void OneOpenGameEvent()
    {
        if(isOneOpenGame)
        {
            if(SingletonMonoBehaviour<NoviceGuideManager>.Instance.IsNoviceGuideFinish())
            {
                //注意!这里尽量别动, 指引是不可重复打的东西, 必须要在登录界面全部完成
                GameManager.Instance.QuestContext.TryOpen();
                isOneOpenGame = false;
            }
        }
    }

    /// <summary>
    /// 大厅 -> Lobby
    /// 创建 BattleStartReady状态
    /// </summary>
    private void CreateState_BattleStartReady()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.BattleStartReady, null, BattleStartReady_Enter, BattleStartReady_Exist);
        tempState.AddTransition(() =>
        {
            //进入Battle
            return _inputType == GameInputType.ToBattleState;
        }, GameState.LoadingBattle);

        tempState.AddTransition(() =>
        {
            //进入大厅
            return _inputType == GameInputType.CancelQueue;
        }, GameState.Lobby);

        tempState.AddTransition(() =>
        {
            //退出游戏
            return _inputType == GameInputType.ToEndGame;
        }, GameState.EndGame);
    }
    private void BattleStartReady_Enter()
    {
        
        BattleManager.StartReadyPVP();
    }

    private void BattleStartReady_Exist()
    {
        if (_inputType == GameInputType.CancelQueue)
        {
            SingletonMonoBehaviour<SocketClient>.Instance.SendDelTeam();
        }
        
        ResetFSMInputInfo();
        BattleStartReadyBoard.Hide();
    }

    /// <summary>
    /// 创建LoadingBattle状态
    /// </summary>
    private void CreateState_LoadingBattle()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.LoadingBattle, null, LoadingBattle_Enter, ResetFSMInputInfo);
        tempState.AddTransition(() =>
        {
            return SingletonMonoBehaviour<LoadingManager>.Instance.Loaded;
        }, GameState.BattleStart);
    }
    private void LoadingBattle_Enter()
    {
        SingletonMonoBehaviour<BattleManager>.Instance.IsShowUI = false;
    }

    /// <summary>
    /// 创建ReconnectionBattle状态
    /// </summary>
    private void CreateState_ReconnectionLoadingBattle()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.ReconnectionBattle, null, ReconnectionLoadingBattle_Enter, ResetFSMInputInfo);
        tempState.AddTransition(() =>
        {
            return SingletonMonoBehaviour<LoadingManager>.Instance.Loaded;
        }, GameState.Battle);
    }
    private void ReconnectionLoadingBattle_Enter()
    {
        SingletonMonoBehaviour<BattleManager>.Instance.IsShowUI = true;

    }

    /// <summary>
    /// 创建BattleStart状态
    /// </summary>
    private void CreateState_BattleStart()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.BattleStart, null, BattleStart_Enter, BattleStart_Exist);
        tempState.AddTransition(() =>
        {
            //进入PVP战斗
            return _inputType == GameInputType.BattleStartOpenend && BattleManager.BType == BattleType.PVP;
        }, GameState.Battle);
        tempState.AddTransition(() =>
        {
            //进入录像战斗
            return _inputType == GameInputType.BattleStartOpenend && BattleManager.BType == BattleType.REC;
        }, GameState.PlayRecord);
        tempState.AddTransition(() =>
        {
            //进入PVE战斗
            return _inputType == GameInputType.BattleStartOpenend && BattleManager.BType == BattleType.PVE;
        }, GameState.PVEBattle);
        tempState.AddTransition(() =>
        {
            //退出游戏
            return _inputType == GameInputType.ToEndGame;
        }, GameState.EndGame);
    }

    private void BattleStart_Enter()
    {
        Singleton<BattleStartMgr>.Instance.Open(null);
    }

    private void BattleStart_Exist()
    {
        Singleton<BattleStartMgr>.Instance.Close();
        ResetFSMInputInfo();
    }

    /// <summary>
    /// 创建Battle状态
    /// </summary>
    private void CreateState_Battle()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.Battle, Battle_Update, Battle_Enter, Battle_Exist);
        tempState.AddTransition(() =>
        {
            //退出Battle
            return _inputType == GameInputType.OpenBattleEndBoard;
        }, GameState.BattleEnd);
        tempState.AddTransition(() =>
        {
            //退出游戏
            return _inputType == GameInputType.ToEndGame;
        }, GameState.EndGame);
    }
    private void Battle_Update()
    {
        //实时检测卡片移动,卡片大小
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.UpdateClickDropEvent();
    }
    private void Battle_Enter()
    {
        SingletonMonoBehaviour<BattleManager>.Instance.IsShowUI = true;
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.Show();
        Singleton<BattleChatFaceMgr>.Instance.Open();
    }
    private void Battle_Exist()
    {
        if (_inputType == GameInputType.ToEndGame)
        {
            Singleton<BattleChatFaceMgr>.Instance.Close();
        }
        ResetFSMInputInfo();
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.Close();
    }

    /// <summary>
    /// 创建PVEBattle状态
    /// </summary>
    private void CreateState_PVEBattle()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.PVEBattle, PVEBattle_Update, PVEBattle_Enter, PVEBattle_Exist);
        tempState.AddTransition(() =>
        {
            //退出Battle
            return _inputType == GameInputType.OpenBattleEndBoard;
        }, GameState.BattleEnd);
        tempState.AddTransition(() =>
        {
            //退出Battle
            return _inputType == GameInputType.ReturnLobby;
        }, GameState.LoadingLobby);
        tempState.AddTransition(() =>
        {
            //退出游戏
            return _inputType == GameInputType.ToEndGame;
        }, GameState.EndGame);
    }
    private void PVEBattle_Update()
    {
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.UpdateClickDropEvent();
    }
    private void PVEBattle_Enter()
    {
        SingletonMonoBehaviour<BattleManager>.Instance.IsShowUI = true;
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.Show();
        if(SingletonMonoBehaviour<BattleManager>.Instance.IsShowClose)
        BattlePveCloseBoard.Show();
    }
    private void PVEBattle_Exist()
    {
        if (_inputType == GameInputType.ReturnLobby)
        {
            SingletonMonoBehaviour<BattleManager>.Instance.Clear();
            Singleton<BattleChatFaceMgr>.Instance.Close();
        }
        ResetFSMInputInfo();
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.Close();
        BattlePveCloseBoard.CloseEvent();
    }
    /// <summary>
    /// 创建PlayRecord状态
    /// </summary>
    private void CreateState_PlayRecord()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.PlayRecord, null, Record_Enter, Record_Exist);
        tempState.AddTransition(() =>
        {
            //退出Record
            return _inputType == GameInputType.OpenBattleEndBoard;
        }, GameState.BattleEnd);
        tempState.AddTransition(() =>
        {
            //退出Record
            return _inputType == GameInputType.ReturnLobby;
        }, GameState.LoadingLobby);
        tempState.AddTransition(() =>
        {
            //退出游戏
            return _inputType == GameInputType.ToEndGame;
        }, GameState.EndGame);
    }
    private void Record_Enter()
    {
        SingletonMonoBehaviour<BattleManager>.Instance.IsShowUI = true;
    }
    private void Record_Exist()
    {
        if (_inputType == GameInputType.ReturnLobby)
        {
            SingletonMonoBehaviour<BattleManager>.Instance.Clear();
            Singleton<BattleChatFaceMgr>.Instance.Close();
        }
        ResetFSMInputInfo();
    }

    /// <summary>
    /// 创建BattleEnd状态
    /// </summary>
    private void CreateState_BattleEnd()
    {
        FSM.FSMState<GameState> tempState = _gameFSM.CreateState(GameState.BattleEnd, null, BattleEnd_Enter, BattleEnd_Exist);
        tempState.AddTransition(() =>
        {
            //退出战斗
            return _inputType == GameInputType.OnCloseBattleEndBtn;
        }, GameState.LoadingLobby);
        tempState.AddTransition(() =>
        {
            //退出游戏
            return _inputType == GameInputType.ToEndGame;
        }, GameState.EndGame);
    }
    private void BattleEnd_Enter()
    {
        Singleton<BattleEndMgr>.Instance.Open();
        BGMManager.StopBGM(false);
    }
    private void BattleEnd_Exist()
    {
        Singleton<BattleEndMgr>.Instance.Close();
        BattleTowerNoviceGuideBoard.Close();
        Singleton<BattleChatFaceMgr>.Instance.Close();
        HttpProtocol.Send_C2SCardAll();
        HttpProtocol.Send_C2SPlayerProperty();
        HttpProtocol.Send_C2S_MallCardRefresh(1);
        HttpProtocol.Send_C2S_MallChestRefresh();
        ResetFSMInputInfo();
        SingletonMonoBehaviour<BattleManager>.Instance.Clear();
    }

    /// <summary>
    /// 创建EndGame状态
    /// </summary>
    private void CreateState_EndGame()
    {
        _gameFSM.CreateState(GameState.EndGame, null, () =>
        {
            StartGame(false);
        }, null).AddTransition(() =>
        {
            return true;
        }, GameState.ChachResources);
    }
    #endregion
    #endregion
}
