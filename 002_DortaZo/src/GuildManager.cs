/*
 * Keeps the client side of the player's guild: which guild the player belongs to, a feed of guild
 * chat items keyed by their Index, and the daily donation state used to decide whether the player
 * may donate or request cards. Server replies arrive through the public *Success methods and
 * handlers such as DonateCard and QuitSuccess. These update the feed map and the player's game
 * data, then broadcast Messenger events that the guild UI boards listen for. Outgoing actions go
 * out through SocketClient or HttpProtocol. While lock_refreshing is true, new feed items are
 * buffered instead of broadcast, and they are replayed when the lock is released. Donation limits
 * and cooldowns are worked out from the daily record, config table values and GameMgr server time.
 */
using UnityEngine;
using Summoner;
using System;
using System.Collections.Generic;
using NewTimer;
using DortaZo;

/// <summary>
/// Singleton that owns the guild feed, the player's guild data and the donation timers; UI code
/// reaches it through Instance.
/// </summary>
public class GuildManager : SingletonObserver<GuildManager>
{

    #region Variable
    /// <summary>
    /// Cleared by SetMyGuild once the guild enter request has been sent.
    /// </summary>
    public bool NeedGuildConnect = true;
    /// <summary>
    /// Set directly by Close, which skips the setter, so closing sends no GuildPanelChange event.
    /// </summary>
    private GuildPanelType _currentPanel = GuildPanelType.Search;
    /// <summary>
    /// Index of the player's own pending friendly battle request; 0 means none, and it is reset to
    /// 0 when that item is cancelled or ended.
    /// </summary>
    public int myBattleIndex;
    /// <summary>
    /// Guild ID read from GameMgr by InitData; 0 means the player has no guild.
    /// </summary>
    private int myGuildID;
    public ObjectData currentSelectedGuild;
    public string selectedIconName;
    public ObjectData myGuild;
    /// <summary>
    /// Feed items that arrive while lock_refreshing is true; they are replayed by CheckTempList or
    /// dropped when currentPanel changes.
    /// </summary>
    private List<ObjectData> tempChangeList = new List<ObjectData>();
    public bool levelEnough;
    /// <summary>
    /// Unread feed item count for the guild red point; it only grows while the chat board is
    /// closed.
    /// </summary>
    private int _newChatCount = 0;
    /// <summary>
    /// Index of the join application the player last accepted or rejected; -1 means none is pending
    /// removal.
    /// </summary>
    public int LastApplyIndex = -1;
    /// <summary>
    /// Donation point reset interval in seconds, parsed from the Guild_DonPoints_CD config; it
    /// keeps its previous value if parsing fails.
    /// </summary>
    private int donatePointCD;
    //是否已经进行过第一次推荐公会列表的数据请求
    public bool isGetRecommandData = false;
    /// <summary>
    /// Cached eviction target for RemoveOldestOneData; -1 means it must be looked up again.
    /// </summary>
    private int oldestIndex = -1;
    private bool _lock_refreshing = false;
    private List<ObjectData> guildRecommandList = new List<ObjectData>();
    public int selectedPlayerID;
    public int selectedGuildID;
    #endregion

    /// <summary>
    /// Setting this to false first stores the value and then calls CheckTempList, so the replayed
    /// items go through TryAddNewChat unlocked and are not added to the buffer again while it is
    /// being enumerated.
    /// </summary>
    public bool lock_refreshing { get { return _lock_refreshing; } set { _lock_refreshing = value; if (!value) { CheckTempList(); } } }

    public GuildPanelType currentPanel
    {
        get { return _currentPanel; }
        set
        {
            // Changing panel throws away any feed items buffered during a lock, so they are never
            // broadcast to the new panel.
            _currentPanel = value;
            tempChangeList.Clear();
            Messenger.Broadcast(MsgName.GuildPanelChange.ToName());
        }
    }

    /// <summary>
    /// Needs the guild ID from GameMgr, so InitData runs first; a guild ID of 0 opens the recommend
    /// board, and any other value opens the chat board.
    /// </summary>
    public void Open()
    {
        InitData();
        //检测公会等级
        levelEnough = Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Guild", false);

        if (myGuildID == 0)
        {
            OpenRecommandBoard();
        }
        else
        {
            OpenGuildChatBoard();
        }
    }

    private void InitData()
    {
        myGuildID = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I);
    }

    /// <summary>
    /// Resets the panel, clears the unread count and closes every guild board; closing the chat
    /// board also sends a daily sync request.
    /// </summary>
    public void Close()
    {
        _currentPanel = GuildPanelType.Search;
        ResetGuildRedPoint();
        CloseRecommandBoard();
        CloseGuildChatBoard();
        Guild_SearchBoard.Close();
        UIMgr.Close(UIBoardType.InfoMenuBoard);
    }

    #region DonateTimeCheck
    /// <summary>
    /// Returns the seconds left until donating is allowed again, as the larger of two countdowns:
    /// the donation reset (donatedResetTime + Guild_DonPoints_CD − now) and the leave penalty
    /// (leavelTime + Guild_Don_CD_AfterLeave − now). Example: reset 1000, CD 3600, leave 0, leave
    /// CD 86400, now 1500 gives 3100 against 84900, so it returns 84900. If the config lookup
    /// throws, both gaps stay 0 and only the raw times count.
    /// </summary>
    int GetDonateResetTime()
    {
        int gapTime = 0;
        int gapLeaveTime = 0;
        int fianlRemainTime = 0;

        // Reads the daily record without a null check, so SetDailyDonationInfo must have run
        // before this is called.
        int leaveTime = daily.leavelTime;
        int donaResTime = daily.donatedResetTime;

        try
        {
            TD_CommonConfigData commonData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_DonPoints_CD");
            gapTime = int.Parse(commonData.Value);
            TD_CommonConfigData afterLeaveConfig = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Don_CD_AfterLeave");
            gapLeaveTime = int.Parse(afterLeaveConfig.Value);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("[Error]GuildManager :: GetDonateResetTime Data Error " + ex.ToString());
        }
        // 捐献次数上限time < 离会时间time，以捐献次数time为准。只要有一个满足了CD，即时间已经超过，即解除。
        if ((donaResTime - (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime + gapTime) > (leaveTime - (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime + gapLeaveTime))
        {
            fianlRemainTime = donaResTime - (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime + gapTime;
        }
        else
        {
            fianlRemainTime = leaveTime - (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime + gapLeaveTime;
        }
        return fianlRemainTime;
    }

    /// <summary>
    /// Tick callback of donaResetTimer; it only counts resetDonaTime down by one on each tick.
    /// </summary>
    void RefreshUITimer(double sec)
    {
        resetDonaTime--;
    }
    #endregion

    public void OpenGuildChatBoard()
    {
        // Recomputes the seconds until the donation point reset from the daily record; without
        // daily data the old value is kept and an error is logged.
        if (daily != null)
        {
            resetDonaTime = daily.donatedResetTime + donatePointCD - (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime;
        }
        else
        {
            Debug.LogError("[Error]GuildManager :: OpenGuildChatBoard no daily data");
        }

        UIMgr.Open(UIBoardType.GuildChatBoard);
        UIMgr.Close(UIBoardType.PlayerProfileBoard);
        // Opening the board shows every item, so the unread count is cleared and the red point
        // refreshed.
        ResetGuildRedPoint();
    }

    void CloseGuildChatBoard()
    {
        // Asks the server for fresh daily data whenever the chat board is closed, including from
        // Close and MyGuildQuit.
        SocketClient.Instance.Send_C2S_DailySync();
        UIMgr.Close(UIBoardType.GuildChatBoard);
    }

    public void OpenRecommandBoard()
    {
        Guild_RecommandBoard.Open();
    }

    public void CloseRecommandBoard()
    {
        Guild_RecommandBoard.Close();
    }

    /// <summary>
    /// Zeroes the unread count and broadcasts a red point event so listeners re-read
    /// GetNewChatCount.
    /// </summary>
    void ResetGuildRedPoint()
    {
        _newChatCount = 0;
        Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToName(), FunctionType.Guild);
    }

    /// <summary>
    /// Clears the guild and its feed; daily donation data, the recommend list and the cached
    /// oldestIndex are not touched here.
    /// </summary>
    public void ResetData()
    {
        _newChatCount = 0;
        myGuild = null;
        tempChangeList.Clear();
        _allDataMap.Clear();
    }

    /// <summary>
    /// Only applies when myGuild is loaded; otherwise the score is ignored and nothing is
    /// broadcast.
    /// </summary>
    public void SetGuildScore(int score)
    {
        if (myGuild != null)
        {
            myGuild[DisplayType.Trophy_I.ToName()] = score;
            Messenger.Broadcast(MsgName.GuildScoreChange.ToName());
        }
    }

    public void SetMyGuildData(ObjectData myGuild)
    {
        this.myGuild = myGuild;
    }


    public void CloseAllSubBoard()
    {
        Guild_InfoBoard.Close();
        UIMgr.Close(UIBoardType.PlayerProfileBoard);
    }

    /// <summary>
    /// Both strings are trimmed and filtered words are masked with '*' before sending; the same
    /// applies to FriendlyBattleApply.
    /// </summary>
    public void SendMessageToMembers(string title, string text)
    {
        string titleWord = GameTools.g_TrieFilter.Replace(title.Trim(), '*');
        string textWord = GameTools.g_TrieFilter.Replace(text.Trim(), '*');
        SocketClient.Instance.Send_C2S_GuildMessage(titleWord, textWord);
    }

    public void TryToJoinGuild(int id)
    {
        HttpProtocol.Send_C2S_TryJoinGuild(id);
    }

    /// <summary>
    /// If the recommend board is open, a Close/Open cycle makes Open re-read the guild ID, so the
    /// view can switch to the chat board of the joined guild.
    /// </summary>
    public void EnterGuildSuccess()
    {
        _newChatCount = 0;
        if (UIMgr.IsOpen(UIBoardType.Guild_RecommandBoard))
        {
            Close();
            Open();
        }
        Guild_SearchBoard.Close();
        DebugXL.Log("GuildEnterSuccess");
    }

    #region FriendlyBattle

    /// <summary>
    /// Switches the tab to All, which broadcasts a tab change only if it was different, then stores
    /// the item; if the applicant is this player, its Index is kept in myBattleIndex.
    /// </summary>
    public void FriendlyBattleApplySuccess(ObjectData data)
    {
        currentType = TabType.All;
        AddChatData(data);
        //判断是否申请跟踪
        if (data.QueryInt(DisplayType.PID.ToName()) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            myBattleIndex = data.QueryInt(DisplayType.Index.ToName());
        }
    }

    public void FriendlyBattleCancel(int index)
    {
        // Searches the map values for the Index; the method returns straight after the removal, so
        // the enumeration does not go on over a changed dictionary.
        foreach (var data in _allDataMap.Values)
        {
            if (data.QueryInt(DisplayType.Index.ToName()) == index)
            {
                RemoveChatData(index);
                Messenger<int>.Broadcast(MsgName.Guildmgr_FriendlyBattleCancel.ToName(), index);
                if (index == myBattleIndex)
                {
                    myBattleIndex = 0;
                }
                return;
            }
        }
    }
    #endregion

    /// <summary>
    /// Stores the item under its Index (a duplicate Index replaces the older item), counts it as
    /// unread, refreshes the red point, sends the typed event through TryAddNewChat and then trims
    /// the map. delIndex travels with the request and fight-end events so the UI can replace the
    /// old entry.
    /// </summary>
    public void AddChatData(ObjectData od, int delIndex = -1)
    {
        _allDataMap[od.QueryInt(DisplayType.Index.ToName())] = od;

        AddNewChatCount();

        Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToName(), FunctionType.Guild);

        TryAddNewChat(od, delIndex);

        // Trimming runs after the broadcast, so the new item has been announced even if it is then
        // evicted.
        CheckNeedDeleteData();
    }

    void CheckNeedDeleteData()
    {
        // The feed is capped by removing a single item per add once it holds more than 150.
        if (_allDataMap.Count > 150)
        {
            RemoveOldestOneData();
        }
    }

    /// <summary>
    /// The oldest non-request item is looked up when oldestIndex is -1, and oldestIndex is reset
    /// after each removal, so every eviction looks up the current oldest item. Request items are
    /// never chosen, so card requests are not evicted.
    /// </summary>
    void RemoveOldestOneData()
    {
        if (oldestIndex == -1)
        {
            List<ObjectData> list = GetSubList(TabType.All);
            foreach (ObjectData data in list)
            {
                if (data.QueryInt(DisplayType.Type_I.ToName()) != (int)TabType.Request)
                {
                    oldestIndex = data.QueryInt(DisplayType.Index.ToName());
                    break;
                }
            }
        }
        // If every item is a request, no index is found, Remove(-1) deletes nothing and the map
        // stays above 150.
        RemoveChatData(oldestIndex);
        oldestIndex = -1;
    }

    //收到请求卡牌成功的信息，需要判断是否之前已经有这个人对应的请求卡牌信息。如果是，先删除旧的，再添加新的。
    public void RequestCardSuccess(ObjectData od)
    {
        // A player keeps only one card request in the feed: an earlier request with the same PID
        // is removed, and its Index is passed on so the UI can swap the entry.
        int delIndex = -1;
        delIndex = CheckRequestedIndex(od);
        if (delIndex != -1)
        {
            RemoveChatData(delIndex);
        }
        AddChatData(od, delIndex);
    }

    private int CheckRequestedIndex(ObjectData newod)
    {
        // GetSubList sorts by start time, so the oldest matching request is returned first; -1
        // means the player has none.
        foreach (ObjectData od in GetSubList(TabType.Request))
        {
            if (od.QueryInt(DisplayType.PID.ToName()) == newod.QueryInt(DisplayType.PID.ToName()))
            {
                return od.QueryInt(DisplayType.Index.ToName());
            }
        }
        return -1;
    }

    public void FriendlyBattleAcceptSuccess(ObjectData data)
    {
        // InstanceID_I holds the Index of the item being replaced: ChangeData removes it and
        // re-adds the accepted data through AddChatData, so it is broadcast and counted as a new
        // item.
        ChangeData(data, data.QueryInt(DisplayType.InstanceID_I.ToName()));
        Messenger<ObjectData, int>.Broadcast(MsgName.Guildmgr_FriendlyBattleAccept.ToName(), data, data.QueryInt(DisplayType.InstanceID_I.ToName()));
    }

    /// <summary>
    /// Acts only if deleteIndex exists in the feed: the request is removed, myBattleIndex is
    /// cleared if it was this player's, and the result item is added carrying deleteIndex, so the
    /// FIGHT_FINISH broadcast can name the item it replaces.
    /// </summary>
    public void FriendlyBattleEnd(ObjectData od, int deleteIndex)
    {
        foreach (ObjectData data in _allDataMap.Values)
        {
            if (data.QueryInt(DisplayType.Index.ToName()) == deleteIndex)
            {
                RemoveChatData(deleteIndex);
                if (deleteIndex == myBattleIndex)
                {
                    myBattleIndex = 0;
                }
                AddChatData(od, deleteIndex);
                return;
            }
        }
    }

    public void OnRequestCardBtn(int cardTID)
    {
        DebugXL.Log(cardTID + " Click Request CARD");
        SocketClient.Instance.Send_C2S_RequestCard(cardTID);
    }

    /// <summary>
    /// Requests the guild enter data, then takes the creation cost from the Guild_Creating_Cost
    /// config off the current gold value.
    /// </summary>
    public void CreateGuildSuccess()
    {
        SetMyGuild();
        SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.Gold_I, GameManager.Instance.GameDataContext.GoldProperty.GetValue() - int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Creating_Cost").Value));
    }

    public void SetMyGuild()
    {
        SocketClient.Instance.Send_C2S_GuildEnter();
        Instance.NeedGuildConnect = false;
    }

    //事件配置  来自AddChatData被调用
    public void TryAddNewChat(ObjectData data, int delIndex = -1)
    {
        if (lock_refreshing)
        {
            tempChangeList.Add(data);
        }
        else
        {
            switch (data.QueryInt(DisplayType.Type_I.ToName()))
            {
                case (int)TabType.Chat:
                    Messenger<ObjectData>.Broadcast(MsgName.GuildMgr_Speak.ToName(), data);
                    break;
                case (int)TabType.Request:
                    Messenger<ObjectData, int>.Broadcast(MsgName.GuildMgr_RequestCard.ToName(), data, delIndex);
                    break;
                case (int)TabType.Video://GuildType
                    if (data.QueryInt(DisplayType.GuildType.ToName()) == (int)DortaZo.GuildContentType.VIDEO)
                    {
                        Messenger<ObjectData>.Broadcast(MsgName.GuildMgr_VideoShare.ToName(), data);
                    }
                    else if (data.QueryInt(DisplayType.GuildType.ToName()) == (int)DortaZo.GuildContentType.FIGHT_REQ)
                    {
                        Messenger<ObjectData>.Broadcast(MsgName.Guildmgr_FriendlyBattleApply.ToName(), data);
                    }
                    else if (data.QueryInt(DisplayType.GuildType.ToName()) == (int)DortaZo.GuildContentType.FIGHT_FINISH)
                    {
                        Messenger<ObjectData, int>.Broadcast(MsgName.Guildmgr_FriendlyBattleEnd.ToName(), data, delIndex);
                    }
                    break;
                case (int)TabType.System:
                    Messenger<ObjectData>.Broadcast(MsgName.GuildPersonnelChange.ToName(), data);
                    break;
            }
        }
    }

    public void RemoveVideo(int index)
    {
        RemoveChatData(index);
        Messenger<int, ChatType>.Broadcast(MsgName.GuildMgr_VideoDelete.ToName(), index, ChatType.Video);
    }

    /// <summary>
    /// myGuild must be loaded, because it is written without a null check. The icon only changes
    /// when a portrait row exists for info.icon, while type, trophy limit and description are
    /// always written; the selected guild then points at myGuild.
    /// </summary>
    public void GuildSettingSuccess(DortaZo.GuildInfoSet info)
    {
        TD_HeadPortraitData td_headPortrait = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(info.icon);
        if (td_headPortrait != null)
        {
            SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildIcon_S, td_headPortrait.IconName);
            myGuild[DisplayType.GuildIcon_S.ToName()] = info.icon;
        }
        else
        {
            Debug.LogError("No head Data = " + info.icon);
        }
        myGuild[DisplayType.GuildType.ToName()] = (int)info.type;
        myGuild[DisplayType.TrophyLimit.ToName()] = info.reqTrophies;
        myGuild[DisplayType.Desc_S.ToName()] = info.des;
        currentSelectedGuild = myGuild;
        Messenger<ObjectData>.Broadcast(MsgName.GuildMgr_Setting.ToName(), myGuild);
    }

    public int GetNewChatCount()
    {
        return _newChatCount;
    }

    /// <summary>
    /// Items that arrive while the chat board is open are already on screen, so they do not add to
    /// the unread count.
    /// </summary>
    public void AddNewChatCount()
    {
        if (UIMgr.IsOpen(UIBoardType.GuildChatBoard))
            return;
        _newChatCount++;
    }

    /// <summary>
    /// True when any feed item is a fight request posted by this player.
    /// </summary>
    public bool CheckAlreadyApplyFriendlyBattle()
    {
        foreach (var data in _allDataMap.Values)
        {
            if (data.QueryInt(DisplayType.GuildType.ToName()) == (int)DortaZo.GuildContentType.FIGHT_REQ && data.QueryInt(DisplayType.PID.ToName()) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Replays buffered items in the order they arrived; it runs from the lock_refreshing setter
    /// after the lock has been released.
    /// </summary>
    void CheckTempList()
    {
        if (tempChangeList.Count > 0)
        {
            foreach (ObjectData data in tempChangeList)
            {
                TryAddNewChat(data);
            }
            tempChangeList.Clear();
        }
    }

    public void FriendlyBattleApply(string word)
    {
        string wordTemp = GameTools.g_TrieFilter.Replace(word.Trim(), '*');
        SocketClient.Instance.Send_C2S_FriendlyBattleApply(wordTemp);
    }

    public void CreateGuild(string name, string iconName, string description, DortaZo.GuildType applyType, int trophyLimit)
    {
        HttpProtocol.Send_C2S_CreateGuild(name, iconName, description, applyType, trophyLimit);
    }

    #region Recommand

    public List<ObjectData> GuildRecommandList
    {
        get { return guildRecommandList; }
        private set { guildRecommandList = value; }
    }

    /// <summary>
    /// Only asks the server when the cached list is empty; an existing list is kept until
    /// SetRecommandList replaces it.
    /// </summary>
    public void TryRefreshRecommendList()
    {
        if (GuildRecommandList.Count <= 0)
        {
            HttpProtocol.Send_C2SGuildRecommendList(false);
        }
    }

    /// <summary>
    /// Replaces the list reference entirely and tells listeners to redraw.
    /// </summary>
    public void SetRecommandList(List<ObjectData> list)
    {
        GuildRecommandList = list;
        Messenger.Broadcast(MsgName.GuildMgr_Recommand.ToName());
    }

    #endregion recommnadList

    #region Chat

    ObjectData _currentChat;
    public ObjectData currentChat
    {
        get { return _currentChat; }
        set
        {
            _currentChat = value;
        }
    }

    TabType _currentType = TabType.All;
    public TabType currentType
    {
        get { return _currentType; }
        set
        {
            // Setting the same tab again broadcasts nothing.
            if (_currentType == value)
            {
                return;
            }
            _currentType = value;
            Messenger<TabType>.Broadcast(MsgName.GuildMgr_ChangeTab.ToName(), currentType);
        }
    }

    #endregion Chat

    #region Guild Count

    public int GetMemberCount()
    {
        return _MemberCount;
    }

    public int GetOnlineCount()
    {
        return onlinenum;
    }

    /// <summary>
    /// Both counts are stored together before one GuildOnlineChange broadcast, so listeners read a
    /// matching pair.
    /// </summary>
    public void SetOnlineNum(int onlineNum, int memberNum)
    {
        onlinenum = onlineNum;
        _MemberCount = memberNum;
        Messenger.Broadcast(MsgName.GuildOnlineChange.ToName());
    }

    int onlinenum;
    int _MemberCount;

    #endregion

    /// <summary>
    /// Every feed item (chat, request, video/fight, system) keyed by its Index; GetSubList builds
    /// sorted views of it.
    /// </summary>
    Dictionary<int, ObjectData> _allDataMap = new Dictionary<int, ObjectData>();

    //遍历字典的index 返回ObjectData
    public ObjectData GetChatData(int index)
    {
        // Each call logs the map's keys next to each value's Index at error level before the
        // lookup.
        string key = "";
        foreach (var kv in _allDataMap)
        {
            key += kv.Key + "  " + kv.Value.QueryInt(DisplayType.Index.ToName()) + "\n";
        }
        Debug.LogError("Error>" + key);

        ObjectData getOd;
        // Returns null when no item has that Index.
        _allDataMap.TryGetValue(index, out getOd);
        return getOd;
    }

    /// <summary>
    /// Removes only the stored entry and sends no event; callers broadcast their own delete
    /// messages.
    /// </summary>
    bool RemoveChatData(int delindex)
    {
        return _allDataMap.Remove(delindex);
    }

    public List<ObjectData> GetSubList()
    {
        return GetSubList(TabType.All);
    }

    /// <summary>
    /// Always returns a new list, so callers can remove items from the map while walking it. It is
    /// sorted by StartTime, then by Index: (10,5), (10,3), (8,9) become (8,9), (10,3), (10,5).
    /// </summary>
    public List<ObjectData> GetSubList(TabType type)
    {
        List<ObjectData> list;
        if (type == TabType.All)
        {
            list = new List<ObjectData>(_allDataMap.Values);
        }
        else
        {
            list = new List<ObjectData>();
            foreach (ObjectData data in _allDataMap.Values)
            {
                if (data.QueryInt(DisplayType.Type_I.ToName()) == (int)type)
                {
                    list.Add(data);
                }
            }
        }

        list.Sort((data1, data2) =>
        {
            int st1 = GameTools.QueryInt(data1, DisplayType.StartTime);
            int st2 = GameTools.QueryInt(data2, DisplayType.StartTime);
            int resST = st1.CompareTo(st2);
            if (resST != 0)
            {
                return resST;
            }
            int index1 = GameTools.QueryInt(data1, DisplayType.Index);
            int index2 = GameTools.QueryInt(data2, DisplayType.Index);
            return index1.CompareTo(index2);
        }
        );
        return list;
    }

    /// <summary>
    /// Removes a system feed item and tells the UI to delete that entry.
    /// </summary>
    public void RemovePersonnelInfo(int index)
    {
        RemoveChatData(index);
        Messenger<int, ChatType>.Broadcast(MsgName.GuildPersonnelDelete.ToName(), index, ChatType.System);
    }

    /// <summary>
    /// Runs after the server has answered OnAcceptApplyBtn; the stored index is then removed from
    /// the feed and the marker goes back to -1.
    /// </summary>
    public void DeleteLastApply()
    {
        if (LastApplyIndex != -1)
        {
            RemovePersonnelInfo(LastApplyIndex);
            LastApplyIndex = -1;
        }
    }

    public void OnAcceptApplyBtn(int index, bool isAccept)
    {
        // The index is remembered before the request goes out, so DeleteLastApply can remove that
        // application from the feed later.
        LastApplyIndex = index;
        if (isAccept)
        {
            SocketClient.Instance.Send_C2S_GuildAccept(index);
        }
        else
        {
            SocketClient.Instance.Send_C2S_GuildReject(index);
        }
    }

    //暂时没用 但不影响 不删
    public List<ObjectData> personnelList = new List<ObjectData>();

    public ObjectData currentReqCard;
    #region personnel operation
    /// <summary>
    /// Seconds until the donation points reset; it is set from daily data and counted down by
    /// RefreshUITimer.
    /// </summary>
    public int resetDonaTime;

    #region OLD TIMER
    /// <summary>
    /// Built on first access only: it runs for GetDonateResetTime seconds, ticks RefreshUITimer,
    /// and on finish broadcasts the availability check. The null check means it is never rebuilt
    /// after that.
    /// </summary>
    public NewTimer.Timer.TimerItem donaResetTimer
    {
        get
        {
            if (_donaResetTimer == null)
            {
                _donaResetTimer = NewTimer.Timer.RefreshTimer("donateReset", GetDonateResetTime(), RefreshUITimer, () =>
                {
                    CheckAllRequest();
                });
            }
            return _donaResetTimer;
        }
    }

    #endregion

    #region NEW TIMER

    /// <summary>
    /// Rebuilt when it is missing or has run out; it counts down resetDonaPointTime, broadcasts a
    /// UI refresh on each tick through SetDailyPanelShow, and calls SetDailyOnResetDona when it
    /// finishes.
    /// </summary>
    public NewTimer.Timer.TimerItem resetDonaPointTimer
    {
        get
        {
            if (_resetDonaPointTimer == null || _resetDonaPointTimer.TimeRemaining == 0)
            {
                _resetDonaPointTimer = NewTimer.Timer.RefreshTimer("DonaPointTimer", resetDonaPointTime, SetDailyPanelShow, SetDailyOnResetDona);
            }
            return _resetDonaPointTimer;
        }
    }

    void SetDailyPanelShow(double time)
    {
        Messenger.Broadcast(MsgName.GuildMgr_DonaResetPointTimeRefresh.ToName());
    }

    /// <summary>
    /// donatedResetTime + donatePointCD − server time; it needs daily to be set. Example: reset
    /// 1000, CD 3600, now 2000 gives 2600.
    /// </summary>
    public int resetDonaPointTime
    {
        get
        {
            return daily.donatedResetTime + donatePointCD - (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime;
        }
        private set { }
    }

    #endregion

    private NewTimer.Timer.TimerItem _donaResetTimer = null;
    private NewTimer.Timer.TimerItem _resetDonaPointTimer = null;

    #endregion

    /// <summary>
    /// Delay in seconds before grouped "your request was donated to" notices are shown.
    /// </summary>
    private float beDonateCountAddTimer= 1.0f;
    /// <summary>
    /// Donations to the player's own requests, grouped by donor PID until PushAllDonateInfo shows
    /// and clears them.
    /// </summary>
    Dictionary<int, DonateInfo> beDonateDic = new Dictionary<int, DonateInfo>();

    #region Donate Operation
    /// <summary>
    /// Order: store the updated request, adjust local cards and currency, queue a notice if the
    /// request is this player's, broadcast the donation, and finally delete the request if it is
    /// now full.
    /// </summary>
    public void DonateCard(ObjectData data, string donaterName, int donaterPID)
    {
        ChangeData(data);
        ChangeCardCountAndCurrency(data, donaterPID);
        CheckMyRequestBeDonate(donaterName, donaterPID, data.QueryInt(DisplayType.PID.ToName()), data.QueryInt(DisplayType.CardID.ToName()));
        Messenger<ObjectData>.Broadcast(MsgName.GuildMgr_DonateCard.ToName(), data);
        CheckDeleteRequest(data);
    }

    private void CheckMyRequestBeDonate(string donaterName, int donaterPID, int requesterPID, int cardID)
    {
        // Only donations to this player's own request start the notice timer and are recorded for
        // the grouped notice.
        if (requesterPID == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            Debug.LogWarning("MyRequestBeDonated By " + donaterName);
            NewTimer.Timer.RefreshTimer("Timer::BeDonateCount", beDonateCountAddTimer, null, () =>
            {
                PushAllDonateInfo();
            });
            TryPushMyRequestBeDonateInfo(donaterName, donaterPID, cardID);
        }
    }

    /// <summary>
    /// When Checked is false the availability check is broadcast; when it is true the flag is only
    /// cleared and no broadcast is sent.
    /// </summary>
    void LeaveOrMaxCDEnd()
    {
        if (!Checked)
        {
            CheckAllRequest();
        }
        else
        {
            Checked = false;
        }
    }

    void ChangeCardCountAndCurrency(ObjectData data, int donaterPID)
    {
        // When this player is the donor, one copy leaves their collection and the rarity's
        // DonateExp and DonateGold are added, then player properties are sent to the server.
        if (donaterPID == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(data.QueryInt(DisplayType.CardID.ToName())).AddNumber(-1);

            TD_CardsData cData = TD_CardsDataManage.Instance.GetTD_CardsData(data.QueryInt(DisplayType.TID.ToName()));
            if (cData != null)
            {
                TD_RarityData td_rareData = TD_RarityDataManage.Instance.GetTD_RarityDataByTD_CardsData(cData);
                if (td_rareData != null)
                {
                    int currentExp = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Exp_L);
                    int currentGold = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I);
                    SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.Exp_L, currentExp + td_rareData.DonateExp);
                    SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.Gold_I, currentGold + td_rareData.DonateGold);
                    HttpProtocol.Send_C2SPlayerProperty();

                    #region New Effect
                    // Each effect vector packs (item Index, value before the donation, amount
                    // gained) into x, y and z.
                    Vector3 exp = new Vector3(data.QueryInt(DisplayType.Index.ToName()), currentExp, td_rareData.DonateExp);
                    Vector3 gold = new Vector3(data.QueryInt(DisplayType.Index.ToName()), currentGold, td_rareData.DonateGold);

                    Messenger<DataType, Vector3>.Broadcast(MsgName.GuildMgr_DonateCardShowEffect.ToName(), DataType.Exp_L, exp);
                    Messenger<DataType, Vector3>.Broadcast(MsgName.GuildMgr_DonateCardShowEffect.ToName(), DataType.Gold_I, gold);
                    #endregion

                }
                else
                {
                    GameLog.LogError(GameLog.GameLogType.NewTypeGuild, "RareData Error");
                }
            }
            else
            {
                GameLog.LogError(GameLog.GameLogType.NewTypeGuild, "cardData Error");
            }
        }

        // When this player is the requester, the donated card is added to their collection.
        if (data.QueryInt(DisplayType.PID.ToName()) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(data.QueryInt(DisplayType.CardID.ToName())).AddNumber(1);
        }
    }

    #endregion

    #region DailyDonationInfo

    /// <summary>
    /// Daily donation record from the server; most donation checks read it without a null check, so
    /// it must be set first.
    /// </summary>
    DortaZo.GuildDaily daily;

    bool Checked = false;              //Fix离开会或者达到Max CD 同时请求引发bug

    /// <summary>
    /// Stores the daily record, reloads the reset interval, recomputes resetDonaTime and tells the
    /// UI to re-check every request's donate button.
    /// </summary>
    public void SetDailyDonationInfo(DortaZo.GuildDaily daily)
    {
        this.daily = daily;
        try
        {
            TD_CommonConfigData commonData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_DonPoints_CD");
            donatePointCD = int.Parse(commonData.Value);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString() + "   ======");
        }

        resetDonaTime = daily.donatedResetTime + donatePointCD - (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime;

        CheckAllRequest();
    }

    /// <summary>
    /// Timer completion handler: donations reset to 0 and the reset time moves forward one interval
    /// (reset 1000 with CD 3600 becomes 4600). The timer is flagged for removal, and the UI is told
    /// to refresh the countdown, the points and the button availability.
    /// </summary>
    public void SetDailyOnResetDona()
    {

        Debug.LogWarning("RESET  !!! DAILY  !! 1111111111111     || donaresetTime = " + daily.donatedResetTime + " serverTime = " + (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime + "  ||");
        daily.donated = 0;
        daily.donatedResetTime += donatePointCD;

        resetDonaPointTimer.IsRemove = true;

        Debug.LogWarning("RESET  !!! DAILY  !! 22222222222222     || donaresetTime = " + daily.donatedResetTime + " serverTime = " + (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime + "  ||");


        Messenger.Broadcast(MsgName.GuildMgr_DonaResetPointTimeRefresh.ToName());
        Messenger.Broadcast(MsgName.GuildMgr_DonaResetPointRefresh.ToName());

        CheckAllRequest();
    }

    void CheckAllRequest()
    {
        Messenger.Broadcast(MsgName.GuildMgr_CheckAvaliable.ToName());
    }

    public DortaZo.GuildDaily GetDailyDonationInfo()
    {
        return daily;
    }
    #endregion

    public int needRefreshRequestCardIndex;

    /// <summary>
    /// With a changeIndex, the old entry is removed and the data re-added through AddChatData,
    /// which sends events and counts it as unread; without one, it is written in place under its
    /// own Index and no event is sent.
    /// </summary>
    private void ChangeData(ObjectData od, int changeIndex = -1)
    {
        if (changeIndex != -1)
        {
            _allDataMap.Remove(changeIndex);
            AddChatData(od);
        }
        else
        {
            _allDataMap[od.QueryInt(DisplayType.Index.ToName())] = od;
        }
    }

    private void CheckDeleteRequest(ObjectData od)
    {
        // A request is deleted only when Obtain exactly equals ObtainLimit.
        if (od.QueryInt(DisplayType.Obtain.ToName()) == od.QueryInt(DisplayType.ObtainLimit.ToName()))
        {
            DeleteRequest(od);
        }
    }

    /// <summary>
    /// Runs on a sorted copy from GetSubList, so DeleteRequest can remove entries while this loops.
    /// </summary>
    private void CheckQuitDeleteRequest(int quiterPID)
    {
        List<ObjectData> list = GetSubList(TabType.Request);
        foreach (ObjectData data in list)
        {
            if (data.QueryInt(DisplayType.PID.ToName()) == quiterPID)
            {
                DeleteRequest(data);
            }
        }
    }

    /// <summary>
    /// Removes the request and tells the UI to remove the row with the same Index.
    /// </summary>
    private void DeleteRequest(ObjectData data)
    {
        RemoveChatData(data.QueryInt(DisplayType.Index.ToName()));
        Messenger<int, ChatType>.Broadcast(MsgName.RequestNeedDelete.ToName(), data.QueryInt(DisplayType.Index.ToName()), ChatType.Request);
    }

    /// <summary>
    /// For KICK items, InstanceID_I is the kicked player's PID: if it is this player, the guild is
    /// left locally; otherwise that member's fight requests and card requests are taken out of the
    /// feed.
    /// </summary>
    public void CheckBeKicked(ObjectData data)
    {
        if (data.QueryInt(DisplayType.GuildType.ToName()) == (int)DortaZo.GuildContentType.KICK)
        {
            if (data.QueryInt(DisplayType.InstanceID_I.ToName()) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
            {
                MyGuildQuit(data);
            }
            else
            {
                CheckDeletFriendlyBattleBeKicked(data.QueryInt(DisplayType.InstanceID_I.ToName()));
                CheckQuitDeleteRequest(data.QueryInt(DisplayType.InstanceID_I.ToName()));
            }
        }
    }

    #region Personnel Operation
    public void Invite()
    {
        // Invites the player whose ID was last stored in selectedPlayerID.
        HttpProtocol.Send_C2S_GuildInvite(Instance.selectedPlayerID);
    }

    public void PersonnelChangeSuccess(ObjectData data)
    {
        // 先记下这条，被踢出时MyGuildQuit再清空公会数据和红点
        AddChatData(data);
        // When this player was kicked, MyGuildQuit runs ResetData, which clears the item that was
        // just added.
        CheckBeKicked(data);
        CheckMyMemberLVChange(data);
        CloseAllSubBoard();
    }

    public void Quit()
    {
        SocketClient.Instance.Send_C2S_GuildQuit();
    }

    /// <summary>
    /// The new leader's member level is set to 1. If the leaver is this player, local guild state
    /// is reset; otherwise only the leaver's card requests are removed and other listeners are
    /// told.
    /// </summary>
    public void QuitSuccess(ObjectData data, int nowLeaderPID)
    {
        if(nowLeaderPID == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildMemberLv, 1);
        }
        if (data.QueryInt(DisplayType.PID.ToName()) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            MyGuildQuit(data);
        }
        else
        {
            CheckQuitDeleteRequest(data.QueryInt(DisplayType.PID.ToName()));
            Messenger<ObjectData>.Broadcast(MsgName.OtherGuildQuit.ToName(), data);
        }
    }
    /// <summary>
    /// Sets the guild ID to 0 and the guild name and icon to their no-guild values, with the icon
    /// taken from the Guild_Badge_NoGuild config portrait. It then clears the feed, closes the chat
    /// board and refreshes the red point and recommend list.
    /// </summary>
    private void MyGuildQuit(ObjectData data)
    {
        SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildID_I, 0);
        GameManager.Instance.GameDataContext.GuildNameProperty.SetValue(LocalizationManager.No_Guild);
        try
        {
            TD_CommonConfigData commData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Badge_NoGuild");
            TD_HeadPortraitData td_headPortrait = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(int.Parse(commData.Value));
            GameManager.Instance.GameDataContext.GuildIconProperty.SetValue(td_headPortrait.IconName);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("No common data" + ex.ToString());
        }
        currentType = TabType.All;
        ResetData();
        CloseGuildChatBoard();
        Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToName(), FunctionType.Guild);
        TryRefreshRecommendList();

        Guild_InfoBoard.Close();
        // The kicked notice is shown only outside a battle and only when the item is not a
        // voluntary LEAVE.
        if (BattleManager.Instance.State == BattleState.None && GameTools.QueryInt(data, DisplayType.GuildType) != (int)DortaZo.GuildContentType.LEAVE)
        {
            MessageTips.Show(GameTools.ToLanguage("Guild_BeClicked_Tips"));
        }
    }
    #endregion
    /// <summary>
    /// Lower member level numbers mean a higher rank: PROMOTE takes one off and DEMOTE adds one, so
    /// level 3 becomes 2 when promoted. The leader is level 1, as set in QuitSuccess.
    /// </summary>
    public void CheckMyMemberLVChange(ObjectData data)
    {
        if (data.QueryInt(DisplayType.InstanceID_I.ToName()) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            if (data.QueryInt(DisplayType.GuildType.ToName()) == (int)DortaZo.GuildContentType.PROMOTE)
            {
                SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildMemberLv, SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildMemberLv) - 1);
            }
            if (data.QueryInt(DisplayType.GuildType.ToName()) == (int)DortaZo.GuildContentType.DEMOTE)
            {
                SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildMemberLv, SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildMemberLv) + 1);
            }
        }
    }

    /// <summary>
    /// Walks a copy of the Video list, so FriendlyBattleCancel can remove items from the map while
    /// this loops.
    /// </summary>
    void CheckDeletFriendlyBattleBeKicked(int kickedID)
    {
        List<ObjectData> list = GetSubList(TabType.Video);
        foreach (ObjectData data in list)
        {
            if (data.QueryInt(DisplayType.GuildType.ToName()) == (int)DortaZo.GuildContentType.FIGHT_REQ && data.QueryInt(DisplayType.PID.ToName()) == kickedID)
            {
                FriendlyBattleCancel(data.QueryInt(DisplayType.Index.ToName()));
            }
        }
    }

    private void OnClickDonateBtn(int index)
    {
    }

    /// <summary>
    /// Returns true when donating is blocked, either by the daily cap or by the after-leave
    /// cooldown, and broadcasts the seconds remaining; otherwise it broadcasts (0, false). With no
    /// owned card or no rarity data it returns false early without any broadcast.
    /// </summary>
    private bool CheckDonateBeLimit(ObjectData data)
    {
        int cardID = data.QueryInt(DisplayType.CardID.ToName());
        int tID = data.QueryInt(DisplayType.TID.ToName());
        CardData myCardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID, tID);

        int leaveTime = daily.leavelTime;
        int remainTime = 0;
        int donaResTime = daily.donatedResetTime;
        int max = 0;

        if (myCardData == null)
        {
            return false;
        }

        TD_RarityData t_rarityData = TD_RarityDataManage.Instance.GetTD_RarityDataByCardsData(myCardData);
        if (t_rarityData == null)
        {
            GameLog.LogError(GameLog.GameLogType.NewTypeGuild, "No RarityData !");
            return false;
        }

        int donated = daily.donated;
        int gapTime = 0;
        int gapLeaveTime = 0;
        // If any lookup here throws, max stays 0, so reachMax is true for any non-negative donated
        // count.
        try
        {
            TD_CompetitiveLevelData td_CompetitiveLevel = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(GameManager.Instance.GameDataContext.ArenaProperty.GetValue());
            max = td_CompetitiveLevel.DailyDonationCapacityLimit;
            TD_CommonConfigData commonData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_DonPoints_CD");
            gapTime = int.Parse(commonData.Value);
            TD_CommonConfigData afterLeaveConfig = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Don_CD_AfterLeave");
            gapLeaveTime = int.Parse(afterLeaveConfig.Value);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("Data Error " + ex.ToString());
        }

        bool reachMax = donated >= max;
        bool inLeaveCD = leaveTime + gapLeaveTime > SingletonMonoBehaviour<GameMgr>.Instance.ServerTime;
        //星级donation 上限  CompetitveLv中的上限加和不能超过max
        if (reachMax || inLeaveCD)
        {
            int serverTime = (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime;
            // When only one limit applies, its own countdown is used; when both apply, the longer
            // one is used. Example: reset 1000 + 3600 and leave 2000 + 7200 at now 2500 give 2100
            // against 6700, so 6700 is used.
            if (reachMax && !inLeaveCD)
            {
                remainTime = donaResTime - serverTime + gapTime;
            }
            else if (!reachMax && inLeaveCD)
            {
                remainTime = leaveTime - serverTime + gapLeaveTime;
            }
            // 捐献次数上限time < 离会时间time，以捐献次数time为准。只要有一个满足了CD，即时间已经超过，即解除。
            else if (donaResTime - serverTime + gapTime > leaveTime - serverTime + gapLeaveTime)
            {
                remainTime = donaResTime - serverTime + gapTime;
            }
            else
            {
                remainTime = leaveTime - serverTime + gapLeaveTime;
            }
            Messenger<int, bool>.Broadcast(MsgName.GuildMgr_DonateBeLimited.ToName(), remainTime, true);
            return true;
        }

        Messenger<int, bool>.Broadcast(MsgName.GuildMgr_DonateBeLimited.ToName(), 0, false);
        return false;
    }

    /// <summary>
    /// False without a guild or without config/daily data. True if no card was ever requested
    /// (reqCardTime 0) or the cooldown has strictly passed: reqCardTime 1000 with CD 600 is allowed
    /// from server time 1601.
    /// </summary>
    public bool CheckCanRequestCard()
    {
        TD_CommonConfigData commonData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_CardRequest_CD");

        if (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I) == 0)
        {
            return false;
        }

        if (commonData != null && daily != null)
        {
            return daily.reqCardTime == 0 || daily.reqCardTime + int.Parse(commonData.Value) < (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime;
        }
        return false;
    }

    /// <summary>
    /// Reason text built by the Check* helpers; an empty string means the donation is allowed.
    /// </summary>
    string cantDonateInfo = string.Empty;

    /// <summary>
    /// 返回不能捐赠的原因
    /// </summary>
    /// <returns></returns>
    public string CheckDonationAvailable(ObjectData data)
    {
        // When blocked by the cap or cooldown, the reason is sent by broadcast and an empty string
        // is returned. Otherwise the checks run in order and each one overwrites the last, so "is
        // mine" wins over the donated limit, which wins over no card, which wins over points.
        if (!CheckDonateBeLimit(data))
        {
            cantDonateInfo = string.Empty;
            CheckPointEnough(data);
            CheckNoCard(data);
            CheckAlreadyDonatedLimit(data);
            CheckIsMine(data);
            
            return cantDonateInfo;
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the number of copies the button can donate: the smaller of the owned count and max −
    /// donated. Example: max 10, donated 7, owned 5 gives 3. Without level data max is 0.
    /// </summary>
    public int DonateBtnCountCheck(ObjectData data)
    {
        int cardID = data.QueryInt(DisplayType.CardID.ToName());
        int tID = data.QueryInt(DisplayType.TID.ToName());
        CardData myCardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID, tID);

        if (myCardData == null)
        {
            return 0;
        }

        TD_RarityData t_rarityData = TD_RarityDataManage.Instance.GetTD_RarityDataByCardsData(myCardData);
        if (t_rarityData == null)
        {
            GameLog.LogError(GameLog.GameLogType.NewTypeGuild, "No RarityData !");
            return 0;
        }

        int max = 0;

        TD_CompetitiveLevelData td_CompetitiveLevel = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(GameManager.Instance.GameDataContext.ArenaProperty.GetValue());
        if (td_CompetitiveLevel != null)
        {
            max = td_CompetitiveLevel.DailyDonationCapacityLimit;
        }

        int donated = data.QueryInt(DisplayType.Donated.ToName());
        // If donated is greater than max, the result is negative.
        int count = myCardData.Number >= max - donated ? max - donated : myCardData.Number;

        return count;
    }

    void CheckIsMine(ObjectData data)
    {
        if (data.QueryInt(DisplayType.PID.ToName()) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            cantDonateInfo = GameTools.ToLanguage("GuildChat_CantToSelf");
        }
    }

    /// <summary>
    /// Sets the leave-penalty reason while leavelTime plus the Guild_Don_CD_AfterLeave config is
    /// still ahead of server time; a config value that does not parse counts as 0.
    /// </summary>
    void CheckIsLeavePunish()
    {
        int leaveTime = daily.leavelTime;
        int serTime = (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime;
        TD_CommonConfigData commonData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Don_CD_AfterLeave");
        int minPointTime = 0;

        if (commonData != null)
        {
            int.TryParse(commonData.Value, out minPointTime);
        }
        else
        {
            Debug.LogError("No Config Data !");
        }

        if (leaveTime + minPointTime > serTime)
        {
            cantDonateInfo = GameTools.ToLanguage("GuildChat_DonaResetError");
        }
    }

    /// <summary>
    /// Sets the over-limit reason when adding this card's DonatePoint would push daily.donated past
    /// the arena level cap. For Rare or higher cards, the lower rarity row's point is checked too,
    /// and the reason changes to "only normal" if that smaller amount would still fit.
    /// </summary>
    void CheckPointEnough(ObjectData data)
    {
        int needPoint = 0;
        int maxDonation = 0;

        int cardID = data.QueryInt(DisplayType.CardID.ToName());
        int tID = data.QueryInt(DisplayType.TID.ToName());
        CardData myCardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID, tID);
        if (myCardData == null)
        {
            return;
        }

        TD_RarityData t_rarityData = TD_RarityDataManage.Instance.GetTD_RarityDataByCardsData(myCardData);
        if (t_rarityData == null)
        {
            GameLog.LogError(GameLog.GameLogType.NewTypeGuild, "No RarityData !");
            return;
        }


        TD_CompetitiveLevelData td_CompetitiveLevel = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(GameManager.Instance.GameDataContext.ArenaProperty.GetValue());
        if (td_CompetitiveLevel != null)
        {
            maxDonation = td_CompetitiveLevel.DailyDonationCapacityLimit;
        }

        needPoint = t_rarityData.DonatePoint;

        if (daily.donated + needPoint > maxDonation)
        {
            cantDonateInfo = GameTools.ToLanguage("GuildChat_GuildArenaLimitOver");

            if (t_rarityData.Rarity >= (int)RarityType.Rare)               //普通的是只有限制，但是在告诉玩家，普通可以继续点，播放1级稀有动画进度
            {
                int normalPoint = 0;
                TD_RarityData td_NormalRare = TD_RarityDataManage.Instance.GetTD_RarityData(1, t_rarityData.Rarity - 1);
                if (td_NormalRare != null)
                {
                    normalPoint = td_NormalRare.DonatePoint;
                }
                else
                {
                    GameLog.LogError(GameLog.GameLogType.NewTypeGuild, "T_rarityData Error = " + t_rarityData.Rarity);
                }

                // Example: cap 20, donated 17, rare point 5 gives 22 > 20, so the cap is hit; with
                // a lower-rarity point of 1, 3 > 1 leads to the only-normal message.
                if (maxDonation - daily.donated > normalPoint)
                {
                    cantDonateInfo = GameTools.ToLanguage("GuildChat_OnlyDonaNormal");
                }
            }
        }
    }

    /// <summary>
    /// A card that is not owned, or owned with zero copies, cannot be donated.
    /// </summary>
    void CheckNoCard(ObjectData data)
    {
        int cardID = data.QueryInt(DisplayType.CardID.ToName());
        int tID = data.QueryInt(DisplayType.TID.ToName());
        CardData myCardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID, tID);
        if (myCardData == null || myCardData.Number == 0)
        {
            cantDonateInfo = GameTools.ToLanguage("GuildChat_NotEnoughCard");
        }
    }

    void CheckAlreadyDonatedLimit(ObjectData data)
    {
        int cardID = data.QueryInt(DisplayType.CardID.ToName());
        int tID = data.QueryInt(DisplayType.TID.ToName());
        CardData myCardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID, tID);

        int donated = 0;
        // The item's Donated count is only used when InstanceID_I is this player or 0; for anyone
        // else the count is taken as 0.
        if (data.QueryInt(DisplayType.InstanceID_I.ToName()) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID ||
            data.QueryInt(DisplayType.InstanceID_I.ToName()) == 0)
        {
            donated = data.QueryInt(DisplayType.Donated.ToName());
        }

        TD_CompetitiveLevelData td_CompetitiveLevel = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Arena_I));
        if (td_CompetitiveLevel != null && myCardData != null)
        {
            int maxDonation = 0;
            // Only Common and Rare have a per-request cap here; for any other rarity maxDonation
            // stays 0, so donated >= 0 always sets the limit reason.
            if (myCardData.TRarity == (int)RarityType.Common)
            {
                maxDonation = td_CompetitiveLevel.CommonDonation;
            }
            else if (myCardData.TRarity == (int)RarityType.Rare)
            {
                maxDonation = td_CompetitiveLevel.RareDonation;
            }
            if (donated >= maxDonation)
            {
                cantDonateInfo = GameTools.ToLanguage("GuildChat_GuildArenaLimitOver");
            }
        }
    }

    #region  On MODULE Building Effect
    /// <summary>
    /// The first donation from a donor makes an entry with count 1; later ones from the same PID
    /// add one, so the notice shows one line per donor.
    /// </summary>
    private void TryPushMyRequestBeDonateInfo(string donaterName, int donaterPID, int cardID)
    {
        if (!beDonateDic.ContainsKey(donaterPID))
        {
            DonateInfo info = new DonateInfo(donaterName, cardID);
            beDonateDic.Add(donaterPID, info);
        }
        else
        {
            beDonateDic[donaterPID].AddOne();
        }
    }

    /// <summary>
    /// Shows one top message per donor and then empties the dictionary, so the next round starts
    /// again from zero.
    /// </summary>
    private void PushAllDonateInfo()
    {
        Debug.LogWarning("PushAllDonateInfo count = " + beDonateDic.Count);

        foreach (var info in beDonateDic.Values)
        {
            TopMessageBoard.Push(info.GetShowString(), false, 1.2f, false, "Main_icon_004");
        }
        beDonateDic.Clear();
    }

    /// <summary>
    /// Per-donor counter for donations to this player's request, used only to build the grouped
    /// notice text.
    /// </summary>
    private class DonateInfo
    {
        private int Count;
        private string donaterName;
        private int cardID;

        public DonateInfo(string donaterName, int cardID)
        { this.donaterName = donaterName; this.cardID = cardID; Count = 1; }

        public void AddOne()
        {
            Count++;
        }

        /// <summary>
        /// Formats the donor name, the count and the card name; an empty string comes back if the
        /// card ID is not in the collection.
        /// </summary>
        public string GetShowString()
        {
            CardData data = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID);
            if (data != null)
            {
                string pushStr = string.Format(LocalizationManager.Guild_BeDonateInfo, donaterName, Count, data.TCardName);

                return pushStr;
            }
            GameLog.LogError(GameLog.GameLogType.NewTypeGuild, "[Error] No CardData ID = " + cardID);
            return string.Empty;
        }

        /// <summary>
        /// Icon name of the donated card, or an empty string when the card is not found.
        /// </summary>
        public string GetIconName()
        {
            CardData data = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID);
            if (data != null)
            {
                return data.TIcon;
            }
            return string.Empty;
        }
    }

    #endregion
}
