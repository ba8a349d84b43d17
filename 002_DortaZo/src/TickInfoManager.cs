/*
 * Runs the lobby's polling loop and keeps its per-feature red point counts. While Stop is false,
 * Update calls RefreshTickinfo whenever Time.time reaches the stored deadline. RefreshTickinfo
 * moves that deadline out by Config's HTTP_Tick_Timer and sends the tick request. SetFunctionCount
 * maps a tick type to a function type, stores the count and broadcasts a red point event only when
 * the count changes. GetFunctionCount answers red point queries: it reads stored counts for mail,
 * PVE mail and achievements and asks other managers for the rest.
 */
using System.Collections.Generic;
using UnityEngine;
using Summoner;
using DortaZo;

/// <summary>
/// 短连接打点：大厅中每隔Config.HTTP_Tick_Timer秒向服务器请求一次计数(邮件、成就、PVE邮件)，
/// 保存下行的数量并广播红点事件；GetFunctionCount汇总每种功能的红点数量。
/// </summary>
public class TickInfoManager : Singleton<TickInfoManager>
{
    #region 打点
    /// <summary>
    /// 为true时Update不再发送打点(退出到登录时设置，开始游戏时清除)
    /// </summary>
    public bool Stop = false;

    /// <summary>
    /// 下次打点的时间(Time.time)，0表示进入大厅后的第一次Update就发送
    /// </summary>
    private float _nextTickTime = 0f;

    public void Update()
    {
        if (Stop)
        {
            return;
        }

        // Because the deadline starts at 0, the first Update sends at once. With a 30 second timer
        // and a send at time 100, the next automatic send happens on the first Update at or after
        // 130.
        if (Time.time >= _nextTickTime)
        {
            RefreshTickinfo();
        }
    }

    /// <summary>
    /// 立即打点一次，并从现在起重新计时
    /// </summary>
    public void RefreshTickinfo()
    {
        // The deadline is moved before sending, so a manual call also pushes the next automatic
        // tick back by a full interval.
        _nextTickTime = Time.time + Config.Instance.HTTP_Tick_Timer;
        HttpProtocol.Send_C2STickInfo();
    }
    #endregion

    #region 计数
    /// <summary>
    /// 服务器打点下行的数量，按功能类型保存
    /// </summary>
    private readonly Dictionary<FunctionType, int> _tickCountMap = new Dictionary<FunctionType, int>();

    /// <summary>
    /// 保存打点下行的数量；数量变化时广播该功能的红点事件
    /// </summary>
    public void SetFunctionCount(TickType tickType, int count)
    {
        // A tick type that is not mapped becomes FunctionType.None, and that value is still stored
        // and broadcast under its own key.
        FunctionType functionType = ToFunctionType(tickType);
        int oldCount;
        // The first count for a function is always stored and broadcast, even when it is 0. After
        // that, an unchanged count returns early, so listeners refresh only on a real change.
        if (_tickCountMap.TryGetValue(functionType, out oldCount) && oldCount == count)
        {
            return;
        }

        _tickCountMap[functionType] = count;
        Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToString(), functionType);
    }

    /// <summary>
    /// 功能的红点数量：邮件、成就取打点的数量，其余向各自的管理者询问；没有计数的功能为0
    /// </summary>
    public int GetFunctionCount(FunctionType functionType)
    {
        int count = 0;
        // A function type with no case here, None included, leaves count at its initial 0.
        switch (functionType)
        {
            case FunctionType.Mail:
            case FunctionType.PVE_Mail:
            case FunctionType.Achievement:
                // When no tick has arrived yet for the function, TryGetValue sets count to 0.
                _tickCountMap.TryGetValue(functionType, out count);
                break;
            case FunctionType.Card:
                // New cards and upgradable cards are added together, so either one alone is enough
                // to light the red point.
                count = GameMgr.Instance.GetNewCardCount() + GameMgr.Instance.GetCanUpgradeCardCount();
                break;
            case FunctionType.Shop:
                // The shop contributes at most 1, taken from a single flag.
                count = Singleton<LobbyShoppingBoardManager>.Instance.MallCardNewCheck ? 1 : 0;
                break;
            case FunctionType.Guild:
                count = SingletonObserver<GuildManager>.Instance.GetNewChatCount();
                break;
            case FunctionType.Day_Quest:
                count = GameManager.Instance.QuestContext.GetRedPointCount();
                break;
            case FunctionType.Activity_GROWTH_FUND:
                count = ActivityMainBoardManager.Instance.GetReward_GrowthFund_Count();
                break;
            case FunctionType.Activity_SEVEN_LOGIN:
                count = ActivityMainBoardManager.Instance.GetReward_ContinueLogin_Count();
                break;
            case FunctionType.Activity_MONTHLY_PACKAGE:
                count = ActivityMainBoardManager.Instance.GetReward_MonthCard_Count();
                break;
            case FunctionType.Activity_FIRST_RECHARGE_REWARD:
                count = ActivityMainBoardManager.Instance.GetReward_FirstRechargeGift_Count();
                break;
        }
        return count;
    }

    /// <summary>
    /// Only the three listed tick types map to a function type; any other value falls through to
    /// None.
    /// </summary>
    private static FunctionType ToFunctionType(TickType tickType)
    {
        switch (tickType)
        {
            case TickType.mail:
                return FunctionType.Mail;
            case TickType.achievement:
                return FunctionType.Achievement;
            case TickType.pveMail:
                return FunctionType.PVE_Mail;
        }
        return FunctionType.None;
    }
    #endregion
}
