/*
 * Holds the result of the last battle for the battle-end boards and opens or closes the board that
 * matches the battle type. SetInfo stores every value and then broadcasts an FSM input asking for
 * the board to open; the boards read these properties while they fill and reveal. Close drops the
 * cached chest data, closes the chat-face manager, runs the one-shot PVE callback and closes the
 * matching board.
 */
using UnityEngine;
using System;
using DortaZo;

public class BattleEndMgr : Singleton<BattleEndMgr>
{
    /// <summary>
    /// A value of 0 or below means no chest, and ChestData then returns null.
    /// </summary>
    private int _chestID = 0;
    /// <summary>
    /// Lazily filled cache for _chestID. It is cleared only in Close, so Close must run between two
    /// SetInfo calls with different chest ids, or the old item stays cached.
    /// </summary>
    private TD_ItemData _chestData;

    #region Public Members

    /// <summary>
    /// Not set by SetInfo. Callers assign it separately, and BattleEndBoard shows its PVP-only
    /// elements only when it equals PVP.
    /// </summary>
    public BattleEndType BattleEndType { get; set; }

    public BattlePlayerData Player { get; private set; }

    public BattlePlayerData Enemy { get; private set; }

    public int WinType { get; private set; }

    public int GetStar { get; private set; }

    public int LostStar { get; private set; }

    public int Score { get; private set; }

    public ChangeItem GiveItem { get; private set; }

    public ChangeItem HeroLvUpGiveItem { get; private set; }

    /// <summary>
    /// 关闭回调
    /// </summary>
    public Action<int> PveOnCloseCallBack { get; set; }

    /// <summary>
    /// 宝箱数据
    /// </summary>
    public TD_ItemData ChestData
    {
        get
        {
            if (_chestID <= 0)
            {
                return null;
            }
            if (_chestData == null)
            {
                _chestData = TD_ItemDataManage.Instance.GetTD_ItemData(_chestID);
                if (_chestData == null)
                {
                    // A missing table entry is logged and null is returned; because the cache
                    // stays null, the lookup repeats on the next read.
                    Debug.LogError("[Error]BattleEndMgr::ChestData._chestData is not exist! id = " + _chestID);
                }
            }
            return _chestData;
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// 设置战斗结束信息
    /// </summary>
    /// <param name="player">本地玩家数据</param>
    /// <param name="enemy">敌方玩家数据</param>
    /// <param name="winType">胜利方，-1：输，1：赢</param>
    /// <param name="getStar">获得星界</param>
    /// <param name="loseStar">失去星界</param>
    /// <param name="score">竞技分数</param>
    public void SetInfo(BattlePlayerData player, BattlePlayerData enemy, int winType, int getStar, int loseStar, int score, int chestID = 0, ChangeItem giveItem = null, ChangeItem heroLvUpGiveItem = null)
    {
        Player = player;
        Enemy = enemy;
        WinType = winType;
        GetStar = getStar;
        LostStar = loseStar;
        GiveItem = giveItem;
        Score = score;
        _chestID = chestID;
        HeroLvUpGiveItem = heroLvUpGiveItem;
        // The broadcast comes after every field is set, so any handler that opens a board already
        // sees the new values.
        Summoner.Messenger<GameInputType>.Broadcast(MsgName.GameFSMInputEvent.ToName(), GameInputType.OpenBattleEndBoard);
    }

    /// <summary>
    /// 统配 处理客户端打开操作
    /// </summary>
    public void Open()
    {
        // The board is chosen from BattleManager.BType, not from BattleEndType.
        switch (BattleManager.BType)
        {
            case BattleType.PVE:
                UIMgr.Open(UIBoardType.BattleEndPveBoard);
                break;
            case BattleType.PVP:
                UIMgr.Open(UIBoardType.BattleEndBoard);
                break;
            case BattleType.REC:
                UIMgr.Open(UIBoardType.BattleEndRecBoard);
                break;
            default:
                GameLog.LogError(GameLog.GameLogType.Battle, "[Error]BattleEndMgr::Open.BattleManager.BType is none!");
                break;
        }
    }

    /// <summary>
    /// 统配 处理关闭
    /// </summary>
    public void Close()
    {
        _chestData = null;
        Singleton<BattleChatFaceMgr>.Instance.Close();
        switch (BattleManager.BType)
        {
            case BattleType.PVE:
                // The callback fires only when BattleManager.HasProtocol is true. It receives
                // WinType and is then cleared, so it runs at most once per assignment.
                if (PveOnCloseCallBack != null && BattleManager.HasProtocol)
                {
                    PveOnCloseCallBack(WinType);
                    PveOnCloseCallBack = null;
                }
                UIMgr.Close(UIBoardType.BattleEndPveBoard);
                break;
            case BattleType.PVP:
                UIMgr.Close(UIBoardType.BattleEndBoard);
                break;
            case BattleType.REC:
                UIMgr.Close(UIBoardType.BattleEndRecBoard);
                break;
            default:
                GameLog.LogError(GameLog.GameLogType.Battle, "[Error]BattleEndMgr::Close.BattleManager.BType is none!");
                break;
        }
    }

    #endregion

}
