/*
 * Holds the guild chat store and the player's own guild state. InitGuildInfo runs on guild entry:
 * it stores the daily record and guild info, pushes member level, guild ID, name and icon into
 * GameMgr, loads six message lists into a map keyed by message Index, then may swap boards. Each
 * added message bumps NewChatCount and broadcasts a change; GetChatDatas returns the map sorted by
 * time.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 聊天管理器。
/// </summary>
public class Guild_Manager : SingletonMonoBehaviour<Guild_Manager>
{
    #region Public Fields

    /// <summary>
    /// 在线人数
    /// </summary>
    public int OnlineNum = 0;

    /// <summary>
    /// 总成员数
    /// </summary>
    public int MemberNum = 0;

    /// <summary>
    /// 公会消息数据字典。
    /// Key = Index，Value = ChatDataBase。
    /// </summary>
    private Dictionary<int, ChatDataBase> _chatDataMap = new Dictionary<int, ChatDataBase>();

    public void InitGuildInfo(DortaZo.S2CGuildEnter data)
    {
        RefreshSelfInfo(data);

        // Load order does not affect display, since GetChatDatas sorts by time; each item still
        // triggers its own count update and change broadcast.
        AddChatDatas(data.fightInfo);
        AddChatDatas(data.fightReqInfo);
        AddChatDatas(data.videoInfo);
        AddChatDatas(data.sysInfo);
        AddChatDatas(data.reqCard);
        AddChatDatas(data.content);

        EnterGuildSuccess();
    }

    /// <summary>
    /// 设置公会人数
    /// </summary>
    public void SetGuildNumberPeople(int onlineNum,int memberNum)
    {
        OnlineNum = onlineNum;
        MemberNum = memberNum;
    }

    /// <summary>
    /// 刷新公会每日信息。
    /// </summary>
    public void RefreshDailyInfo(DortaZo.GuildDaily daily)
    {
        _guildDaily = daily;
    }

    /// <summary>
    /// 刷新自身信息。
    /// </summary>
    private void RefreshSelfInfo(DortaZo.S2CGuildEnter data)
    {
        // Must run first: the member level pushed below reads _guildDaily, which this call sets.
        RefreshDailyInfo(data.daily);
        //推送自己公会信息
        _selfGuildInfo = data.guildInfo;
        SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildMemberLv, (int)_guildDaily.memberlv );
        SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildID_I, _selfGuildInfo.id);
        SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildName_S, _selfGuildInfo.name);
        TD_HeadPortraitData headData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(_selfGuildInfo.icon);
        // The guild icon is pushed only when the head-portrait table has a row for the icon id;
        // otherwise GameMgr is not updated.
        if (null!=headData)
        {
            SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildIcon_S, headData.IconName);
        }
    }

    /// <summary>
    /// 进入公会API。
    /// </summary>
    private void EnterGuildSuccess()
    {
        // The recommend and search boards are swapped for the guild board only if the recommend
        // board is open; otherwise entering the guild changes no UI here.
        if (UIMgr.IsOpen(UIBoardType.Guild_RecommandBoard))
        {
            Guild_RecommandBoard.Close();
            Guild_SearchBoard.Close();
            Guild_Board.Open();
        }
    }
    
    /// <summary>
    /// 能否显示因跳槽受到的惩罚时长区域。
    /// 【注意】：true表示要显示惩罚区域，false表示要显示可捐赠区域。
    /// </summary>
    public bool CanShowJobHoppingPenaltyArea()
    {
        return false;
    }

    public string GetJobHoppingPenaltyTimeStr()
    {
        return string.Empty;
    }

    /// <summary>
    /// 能否捐赠卡牌。
    /// 【注意】：true表示可以捐赠，false表示无法捐赠。
    /// </summary>
    public bool CanDonateCard(CardData cardData, bool isShowMessage = false)
    {
        if (cardData == null)
        {
            return false;
        }

        //策划要求：暂时跳过该功能。
        return true;
    }

    public string GetDonateCardTimerStr()
    {
        return string.Empty;
    }

    public string GetRequestCardInfoText(DortaZo.GuildReqCard grcData, CardData cData)
    {
        return "捐赠相关信息(功能暂未实现)";
    }

    /// <summary>
    /// 新条目数。
    /// </summary>
    public int NewChatCount
    {
        get
        {
            return _newChatCount;
        }
        private set
        {
            _newChatCount = value;

            // Every assignment, including the += in AddChatData, broadcasts the red-point event
            // for the Guild function.
            Summoner.Messenger<FunctionType>.Broadcast(GameTools.ToName(MsgName.RedPointEvent), FunctionType.Guild);
        }
    }

    /// <summary>
    /// 删除聊天数据。
    /// 返回值：true表示删除成功，false表示删除失败。
    /// </summary>
    public bool DeleteChatData(int key)
    {
        // Dictionary.Remove returns false for a missing key, so a deleteIndex of -1 removes
        // nothing unless an entry is keyed -1.
        return _chatDataMap.Remove(key);
    }

    /// <summary>
    /// 添加聊天数据。
    /// </summary>
    public void AddChatDatas<T>(List<T> dataList)
    {
        // dataList must not be null; foreach on a null list throws.
        foreach (var data in dataList)
        {
            AddChatData(data);
        }
    }

    /// <summary>
    /// 添加聊天数据。
    /// </summary>
    public void AddChatData(object chatData, int deleteIndex = -1)
    {
        // The replaced entry is removed first, so the deleteIndex passed on in the broadcast no
        // longer exists in the map.
        DeleteChatData(deleteIndex);

        ChatDataBase data = ChatDataBase.GetData(chatData);

        if (data == null)
        {
            return;
        }

        // A duplicate Index is logged and the old record dropped, so the newest message wins.
        if (_chatDataMap.ContainsKey(data.Index))
        {
            _chatDataMap.Remove(data.Index);

            UnityEngine.Debug.LogError("[Error]Guild_Manager::AddChatData(). Chat info is existing!\nIndex = " + data.Index + "\nChatType = " + data.ChatType);
        }

        _chatDataMap.Add(data.Index, data);

        NewChatCount += 1;

        // Listeners receive the new record and the deleteIndex argument, -1 by default.
        Summoner.Messenger<ChatDataBase, int>.Broadcast(GameTools.ToName(MsgName.GuildChatChange), data, deleteIndex);
    }

    /// <summary>
    /// 获取有序聊天数据。
    /// </summary>
    public List<ChatDataBase> GetChatDatas()
    {
        return GetChatDatas(ChatFiltrateType.All);
    }

    /// <summary>
    /// 获取筛选类型的有序聊天数据。
    /// </summary>
    public List<ChatDataBase> GetChatDatas(ChatFiltrateType filtrateType)
    {
        List<ChatDataBase> dataList;

        if (filtrateType == ChatFiltrateType.All)
        {
            // All copies every record, including any whose tab fell back to All.
            dataList = new List<ChatDataBase>(_chatDataMap.Values);
        }
        else
        {
            dataList = new List<ChatDataBase>();
            foreach (var data in _chatDataMap.Values)
            {
                if (data.TabType == filtrateType)
                {
                    dataList.Add(data);
                }
            }
        }

        // Ascending by Timer, then Index; e.g. (Timer 5, Index 2), (5, 1), (3, 9) sort to (3, 9),
        // (5, 1), (5, 2). Index is unique as the map key, so the order is fully determined even
        // though List.Sort is unstable.
        dataList.Sort((data1, data2) =>
        {
            int result = data1.Timer.CompareTo(data2.Timer);
            if (result != 0)
            {
                return result;
            }
            return data1.Index.CompareTo(data2.Index);
        });

        return dataList;
    }

    #endregion

    #region Private Fields

    private DortaZo.GuildDaily _guildDaily;
    private DortaZo.GuildInfo _selfGuildInfo;

    private int _newChatCount;

    #endregion

}
