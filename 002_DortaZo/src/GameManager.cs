/*
 * A lazily created root context that owns one instance of each screen's context. Each property
 * passes its backing field by reference to GetContext, which constructs the context on first
 * access and returns the cached one afterwards, so every caller shares the same object.
 */
using EZData;

/// <summary>
/// 界面数据绑定的根Context：GameLogic把它设为自己的数据上下文，各界面按路径（如"GameDataContext.Gold"）绑定其下的Context。
/// 各Context在第一次用到时创建。
/// </summary>
public class GameManager : Context
{
    private static GameManager _instance;

    public static GameManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // Created on the first read of Instance. Nothing else in this class assigns
                // _instance.
                _instance = new GameManager();
            }
            return _instance;
        }
    }

    #region Contexts
    private GameDataContext _gameDataContext;
    /// <summary>
    /// 玩家数据
    /// </summary>
    public GameDataContext GameDataContext
    {
        get { return GetContext(ref _gameDataContext); }
    }

    private LobbyBoardContext _lobbyBoardContext;
    /// <summary>
    /// 大厅
    /// </summary>
    public LobbyBoardContext LobbyBoardContext
    {
        get { return GetContext(ref _lobbyBoardContext); }
    }

    private LobbyOtherContext _lobbyOtherContext;
    /// <summary>
    /// 大厅子菜单
    /// </summary>
    public LobbyOtherContext LobbyOtherContext
    {
        get { return GetContext(ref _lobbyOtherContext); }
    }

    private QuestContext _questContext;
    /// <summary>
    /// 每日任务
    /// </summary>
    public QuestContext QuestContext
    {
        get { return GetContext(ref _questContext); }
    }

    private NoviceGuideBattleBtnContext _noviceGuideBattleBtnContext;
    /// <summary>
    /// 新手引导战斗按钮
    /// </summary>
    public NoviceGuideBattleBtnContext NoviceGuideBattleBtnContext
    {
        get { return GetContext(ref _noviceGuideBattleBtnContext); }
    }

    private PlayerHeadPortraitContext _playerHeadPortraitContext;
    /// <summary>
    /// 玩家头像
    /// </summary>
    public PlayerHeadPortraitContext PlayerHeadPortraitContext
    {
        get { return GetContext(ref _playerHeadPortraitContext); }
    }

    /// <summary>
    /// 第一次用到时创建
    /// </summary>
    private static T GetContext<T>(ref T context) where T : Context, new()
    {
        if (context == null)
        {
            // The ref parameter lets this write the caller's field directly, and the new()
            // constraint requires each context type to have a public parameterless constructor.
            // For example, the first read of GameDataContext builds all its properties, and later
            // reads reuse them.
            context = new T();
        }
        return context;
    }
    #endregion
}
