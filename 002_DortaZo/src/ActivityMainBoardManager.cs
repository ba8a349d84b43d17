/*
 * Holds the client-side state for activities. One map keeps server data objects by activity ID,
 * and another keeps the tab entries (ActivityTotal) by ID. SetActivity stores data and broadcasts
 * ActivityChange with the ID and data, plus a RedPointEvent for the FunctionType matching the
 * data's exact type; open boards and red points listen for these. SendMsg and InitActivityData
 * send one HTTP request per tab according to its type. RefreshActivity applies reward replies back
 * into the stored objects and broadcasts again. The GetReward_*_Count methods count FININSH
 * entries of one data type across all stored activities.
 */
#region

using System.Collections.Generic;
using DortaZo;
using Summoner;
using UnityEngine;

#endregion

public class ActivityMainBoardManager : SingletonMonoBehaviour<ActivityMainBoardManager>
{
    #region cached variables

    /// <summary>
    /// Values are server response objects of different classes. Lookups tell them apart by exact
    /// runtime type, not by ID range.
    /// </summary>
    private Dictionary<int, object> _activityDataMap;
    /// <summary>
    /// Filled by SetTabBtnInfos. It drives the list board, the data requests and the first-recharge
    /// lookups.
    /// </summary>
    private Dictionary<int, ActivityTotal> _tabInfoMap;

    #endregion

    #region private

    public ActivityMainBoardManager()
    {
        // Both maps are created here so every method can use them before any data arrives.
        _tabInfoMap = new Dictionary<int, ActivityTotal>();
        _activityDataMap = new Dictionary<int, object>();
    }

    #endregion

    public void SetActivity(int activityID, object activityData)
    {
        // Indexer assignment replaces earlier data for the same ID instead of throwing on a
        // duplicate key.
        _activityDataMap[activityID] = activityData;
        RefreshBoard(activityID, activityData);
    }

    public T GetActivity<T>(int id) where T : class
    {
        object obj;
        // Uses exact type equality, so a subclass of T does not match. For example, if ID 5 holds
        // S2CSevenLogin, GetActivity<S2CGrowthFund>(5) returns null.
        if (!_activityDataMap.TryGetValue(id, out obj) || !obj.GetType().Equals(typeof(T)))
        {
            return null;
        }

        return obj as T;
    }

    public List<T> GetActivityList<T>() where T : class
    {
        // Returns an empty list when nothing of type T is stored. Order follows dictionary
        // enumeration.
        var resultList = new List<T>();
        foreach (var item in _activityDataMap)
        {
            if (item.Value.GetType().Equals(typeof(T)))
            {
                resultList.Add(item.Value as T);
            }
        }

        return resultList;
    }

    private void RefreshBoard(int activityID, object data)
    {
        // ActivityChange lets open boards filter by ID and redraw. RedPointEvent then lets red
        // points of the derived FunctionType recount.
        Messenger<int, object>.Broadcast(GameTools.ToName(MsgName.ActivityChange), activityID, data);
        Messenger<FunctionType>.Broadcast(GameTools.ToName(MsgName.RedPointEvent), GetFunctionType(data));
    }

    private FunctionType GetFunctionType(object data)
    {
        // Data types without a red point, such as S2CFirstBuyDouble, fall through to
        // FunctionType.None.
        if (data.GetType().Equals(typeof(S2CGrowthFund)))
        {
            return FunctionType.Activity_GROWTH_FUND;
        }

        if (data.GetType().Equals(typeof(S2CSevenLogin)))
        {
            return FunctionType.Activity_SEVEN_LOGIN;
        }

        if (data.GetType().Equals(typeof(S2CMonthlyPackage)))
        {
            return FunctionType.Activity_MONTHLY_PACKAGE;
        }

        if (data.GetType().Equals(typeof(S2CFirstRechargeGift)))
        {
            return FunctionType.Activity_FIRST_RECHARGE_REWARD;
        }

        return FunctionType.None;
    }

    #region 连续登陆活动

    /// <summary>
    /// 连续登陆
    /// </summary>
    public int GetReward_ContinueLogin_Count()
    {
        var continueLoginDataList = GetActivityList<S2CSevenLogin>();
        var rewardCount = 0;

        // Counts every FININSH item across all stored seven-login activities. For example, two
        // activities with 1 and 2 finished items give 3.
        foreach (var activityData in continueLoginDataList)
        {
            foreach (var itemData in activityData.items)
            {
                if (itemData.state == ActivityState.FININSH)
                {
                    ++rewardCount;
                }
            }
        }

        return rewardCount;
    }

    #endregion

    #region 首冲赠送大礼

    /// <summary>
    /// 首冲赠送大礼 --钻石
    /// </summary>
    public int GetReward_FirstRechargeGift_Count()
    {
        var giftDataList = GetActivityList<S2CFirstRechargeGift>();
        int rewardCount = 0;

        // Counts one per stored gift whose canReceive is FININSH, not per item.
        foreach (var item in giftDataList)
        {
            if (item.canReceive == ActivityState.FININSH)
            {
                ++rewardCount;
            }
        }

        return rewardCount;
    }

    #endregion

    #region 成长基金

    /// <summary>
    /// 成长基金
    /// </summary>
    public int GetReward_GrowthFund_Count()
    {
        var growthFundDataList = GetActivityList<S2CGrowthFund>();
        int rewardCount = 0;

        foreach (var activityData in growthFundDataList)
        {
            foreach (var itemData in activityData.items)
            {
                if (itemData.state == ActivityState.FININSH)
                {
                    ++rewardCount;
                }
            }
        }

        return rewardCount;
    }

    #endregion

    #region 月卡

    /// <summary>
    /// 月卡小红点
    /// </summary>
    public int GetReward_MonthCard_Count()
    {
        var monthCardDataList = GetActivityList<S2CMonthlyPackage>();
        int rewardCount = 0;

        // Counts one per stored month package whose receive state is FININSH.
        foreach (var activityData in monthCardDataList)
        {
            if (activityData.receive == ActivityState.FININSH)
            {
                ++rewardCount;
            }
        }

        return rewardCount;
    }

    public void BuyMonthCard(int activityID)
    {
        var monthCardData = GetActivity<S2CMonthlyPackage>(activityID);
        // Nothing happens if no month-package data is stored for this ID.
        if (null == monthCardData) return;
        // With the SDK enabled, an order ID is requested first; otherwise the buy request goes
        // straight to the server.
        if (Config.Instance.IfUseSDK)
        {
            // 充值API
            SendReqOrderID(activityID);
        }
        else
        {
            HttpProtocol.Send_C2SMonthlyPackageBuy(activityID);
        }
    }

    private void SendReqOrderID(int activityID)
    {
        // Looks up the goods entry by the MonthlyPackage type name and the activity ID, then sends
        // that entry's ID, not the activity ID.
        var monthCardTD = TD_GoodsDataManage.Instance.GetTD_GoodsData(TypeName.MonthlyPackage, activityID);
        if (null != monthCardTD)
        {
            HttpProtocol.Send_C2SReqOrderId(monthCardTD.ID);
        }
        else
        {
            // A missing goods entry only logs an error, and no request is sent.
            GameLog.LogError(GameLog.GameLogType.Error,
                "ActivityMainBoardManager SendReqOrderID() activityID=" + activityID);
        }
    }

    public void ReceiveMonthCardReward(S2CMonthlyPackage data)
    {
        if (data == null) return;
        // The reward selector opens only in the FININSH state. The chosen card packs are sent with
        // sub-ID 0.
        if (data.receive == ActivityState.FININSH)
        {
            // 选择reward卡
            Singleton<SelectRewardMgr>.Instance.Open(data.items, cardPackList =>
            {
                HttpProtocol.Send_C2SActivityReward(data.activityId, 0, cardPackList);
            });
        }
    }

    public void RefreshActivity(S2CActivityReward res)
    {
        // FIRST_RECHARGE_DOUBLE and FIRST_RECHARGE_REWARD replies are accepted without changing
        // stored data. Any other unlisted type, such as REWARD_CODE, logs an error.
        switch (res.type)
        {
            case ActivityType.GROWTH_FUND:
                RefreshS2CGrowthFund(res);
                break;
            case ActivityType.SEVEN_LOGIN:
                RefreshS2CSevenLogin(res);
                break;
            case ActivityType.MONTHLY_PACKAGE:
                RefreshS2CMonthlyPackage(res);
                // For the month package, the gems in the reply are also passed to GameMgr tagged
                // as the Monthly reward type.
                SingletonMonoBehaviour<GameMgr>.Instance.BroadcastRewardGEMS(res.items,
                    TalkingDataRewardGemsType.Monthly);
                break;
            case ActivityType.FIRST_RECHARGE_DOUBLE:
                break;
            case ActivityType.FIRST_RECHARGE_REWARD:
                break;
            default:
                Debug.LogError("[Error]" + GetType() + "::" + "RefreshActivity. Data is untreated. type = " + res.type);
                break;
        }
    }

    private void RefreshS2CGrowthFund(S2CActivityReward res)
    {
        var activityData = GetActivity<S2CGrowthFund>(res.activityId);
        if (null == activityData) return;

        // Updates only the first item whose sub-ID matches. If none matches, no state changes, but
        // the broadcast below still runs.
        foreach (var item in activityData.items)
        {
            if (item.activityIdSub == res.activityIdSub)
            {
                item.state = res.state;
                break;
            }
        }

        // Broadcasts the same stored object again so open boards and red points pick up the
        // changed state.
        RefreshBoard(activityData.activityId, activityData);
    }

    private void RefreshS2CSevenLogin(S2CActivityReward res)
    {
        var activityData = GetActivity<S2CSevenLogin>(res.activityId);
        if (null == activityData) return;

        foreach (var item in activityData.items)
        {
            if (item.activityIdSub == res.activityIdSub)
            {
                // Changes the state on the stored item object in place; no new data object is
                // stored.
                item.state = res.state;
                break;
            }
        }

        RefreshBoard(activityData.activityId, activityData);
    }

    private void RefreshS2CMonthlyPackage(S2CActivityReward res)
    {
        var activityData = GetActivity<S2CMonthlyPackage>(res.activityId);
        if (null == activityData) return;

        activityData.receive = res.state;

        RefreshBoard(activityData.activityId, activityData);

        // Sends a second RedPointEvent, with the message name taken from
        // MsgName.RedPointEvent.ToString(), whereas RefreshBoard uses GameTools.ToName.
        Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToString(), FunctionType.Activity_MONTHLY_PACKAGE);
    }

    public void RefreshMonthCardData(S2CMonthlyPackageBuy res)
    {
        var activityData = GetActivity<S2CMonthlyPackage>(res.activityId);
        if (null == activityData) return;

        // Applies a buy reply by copying its receive state and duration onto the stored data, then
        // broadcasts.
        activityData.receive = res.receive;
        activityData.duration = res.duration;
        RefreshBoard(activityData.activityId, activityData);
    }

    #endregion

    #region TabBtn

    /// <summary>
    /// 获得Tab按钮信息
    /// </summary>
    public List<ActivityTotal> GetTabBtnList()
    {
        // Returns a new list, so callers can change it without touching the map.
        return new List<ActivityTotal>(_tabInfoMap.Values);
    }

    /// <summary>
    /// 设置Tab按钮的信息（类型，名称）
    /// </summary>
    public void SetTabBtnInfos(List<ActivityTotal> tabList)
    {
        foreach (var data in tabList)
        {
            // Merges the entries: existing IDs are overwritten, and IDs not in tabList stay in the
            // map.
            _tabInfoMap[data.id] = data;
        }
    }

    /// <summary>
    /// 通过父界面ActivityID，返回该Tab的信息类，获得Type
    /// </summary>
    /// <returns>The tab btn info.</returns>
    public ActivityTotal GetTabBtnInfo(int activityID)
    {
        ActivityTotal result;
        // result stays null when the ID is absent.
        _tabInfoMap.TryGetValue(activityID, out result);
        return result;
    }

    public void InitActivityData()
    {
        foreach (var pair in _tabInfoMap)
        {
            // Sends one data request per tab with isShowUI left false.
            SendMsg(pair.Value);
        }
    }

    public void RefreshFirstReward()
    {
        foreach (var pair in _tabInfoMap)
        {
            if (pair.Value != null)
            {
                // Re-requests only first-recharge-reward entries, skipping null map values.
                if (pair.Value.type == ActivityType.FIRST_RECHARGE_REWARD)
                    HttpProtocol.Send_C2SFirstRechargeGift(pair.Value.id, false);
            }
        }
    }

    /// <summary>
    /// 根据类型请求数据
    /// </summary>
    public void SendMsg(ActivityTotal info, bool isShowUI = false)
    {
        if (null == info) return;

        // Types outside this chain, such as REWARD_CODE or TYPE_NONE, send no request. isShowUI is
        // passed through to the request unchanged.
        if (info.type == ActivityType.SEVEN_LOGIN)
        {
            //连续登录
            HttpProtocol.Send_C2SSevenLogin(info.id, isShowUI);
        }
        else if (info.type == ActivityType.GROWTH_FUND)
        {
            //成长基金
            HttpProtocol.Send_C2SGrowthFund(info.id, isShowUI);
        }
        else if (info.type == ActivityType.FIRST_RECHARGE_DOUBLE)
        {
            //首充双倍
            HttpProtocol.Send_C2SFirstBuyDouble(info.id, isShowUI);
        }
        else if (info.type == ActivityType.FIRST_RECHARGE_REWARD)
        {
            //首充赠送
            HttpProtocol.Send_C2SFirstRechargeGift(info.id, isShowUI);
        }
        else if (info.type == ActivityType.MONTHLY_PACKAGE)
        {
            //月卡
            HttpProtocol.Send_C2SMonthlyPackage(info.id, isShowUI);
        }
    }

    public ActivityTotal GetFistRechargeData()
    {
        foreach (var pair in _tabInfoMap)
        {
            // Returns the first match in dictionary enumeration order, or null when no tab has
            // this type.
            if (pair.Value.type == ActivityType.FIRST_RECHARGE_REWARD)
            {
                return pair.Value;
            }
        }

        return null;
    }

    #endregion

    #region 通用

    public static void SetStartAndEdnDate(UILabel label, ActivityTotal atData)
    {
        // The label is emptied when dateDisplay is false; otherwise it shows the start to end
        // range.
        label.text = !atData.dateDisplay ? string.Empty : GameTools.GetStartAndEndDateStr(atData.startDate, atData.endDate);
    }

    #endregion
}
