/*
 * Wires the lobby battle page's buttons each time the board opens. Most buttons forward to
 * commands on the shared LobbyBoardContext, the submenu and quest buttons open their own contexts,
 * and the quest button's red point is bound to the daily quest function.
 */
using CUIFrame;
using UnityEngine;

/// <summary>
/// 大厅战斗页：开始战斗、PVE、竞技场、活动、首充、公告和玩家信息的按钮，执行LobbyBoardContext的命令；子菜单按钮打开LobbyOtherContext的子菜单
/// </summary>
public class LobbyBoard : UIBase
{
    [SerializeField]
    private GameObject _startBattleBtn;

    [SerializeField]
    private GameObject _pveBtn;

    [SerializeField]
    private GameObject _arenaBtn;

    [SerializeField]
    private GameObject _activityBtn;

    [SerializeField]
    private GameObject _firstRechargeBtn;

    [SerializeField]
    private GameObject _noticeBtn;

    [SerializeField]
    private GameObject _playerInfoBtn;

    /// <summary>
    /// 战斗宝箱栏与免费宝箱：自行监听LobbyManager转发的宝箱消息
    /// </summary>
    [SerializeField]
    private ChestArea _chestArea;

    [SerializeField]
    private FreeChestArea _freeChestArea;

    [SerializeField]
    private GameObject _subMenuBtn;

    /// <summary>
    /// 每日任务，带红点
    /// </summary>
    [SerializeField]
    private GameObject _questBtn;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        LobbyBoardContext lobbyContext = GameManager.Instance.LobbyBoardContext;
        // onClick is assigned rather than added to, so reopening the board replaces these handlers
        // instead of stacking them. lobbyContext is read once here, and because GameManager caches
        // it, all these handlers call the same context.
        UIEventListener.Get(_startBattleBtn).onClick = delegate { lobbyContext.OnStartBattle(); };
        UIEventListener.Get(_pveBtn).onClick = delegate { lobbyContext.OnPlayPVEBattle(); };
        UIEventListener.Get(_arenaBtn).onClick = delegate { lobbyContext.OnArean(); };
        UIEventListener.Get(_activityBtn).onClick = delegate { lobbyContext.OpenActivity(); };
        UIEventListener.Get(_firstRechargeBtn).onClick = delegate { lobbyContext.OpenActivityFirstRecharge(); };
        UIEventListener.Get(_noticeBtn).onClick = delegate { lobbyContext.OpenNotice(); };
        UIEventListener.Get(_playerInfoBtn).onClick = delegate { lobbyContext.OnOpenPlayerInfo(); };
        // GameManager.Instance is read at click time, but it returns the same cached contexts
        // either way.
        UIEventListener.Get(_subMenuBtn).onClick = delegate { GameManager.Instance.LobbyOtherContext.Open(); };
        UIEventListener.Get(_questBtn).onClick = delegate { GameManager.Instance.QuestContext.Open(); };

        // Expects a child named exactly "RedPoint" under the quest button that carries a
        // UIRedPoint component.
        GameTools.FindChildComponent<UIRedPoint>(_questBtn.transform, "RedPoint").SetTypes(FunctionType.Day_Quest);
    }
}
