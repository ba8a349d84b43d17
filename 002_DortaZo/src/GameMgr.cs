/*
 * Keeps the client's player state in one singleton. Scalar values live in
 * GameManager.Instance.GameDataContext. They are read through the Query methods and written
 * through GameDataChange, which fetches the old value, stores the new one and broadcasts
 * Common_GameDataChange with the enum name and both values. It also records the local clock when
 * ServerTime_I changes, so ServerTime can extrapolate. Owned cards sit in a dictionary keyed by
 * CardData.ID, which lookups match against a template's CardGroupID; each SetCardData schedules
 * one debounced refresh that broadcasts Common_CardDataChange and rebuilds the unowned-card list.
 * Team slots, team heroes, a hero table built lazily from config, and lazily created GameDataMap
 * instances (each with its own change message) hold the rest, while UI effects and analytics go
 * out as Summoner.Messenger broadcasts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameMgr : SingletonMonoBehaviour<GameMgr> {

    /// <summary>
    /// Midnight of 1970-01-01 shifted to 08:00, so adding a count of Unix seconds gives a UTC+8
    /// wall-clock time.
    /// </summary>
    public static readonly DateTime ChinaStandardTime = new DateTime(1970, 1, 1, 8, 0, 0);

    /// <summary>
    /// 登录是否完成.
    /// </summary>
    public bool GameLoginFinish;

    /// <summary>
    /// 玩家ID.
    /// </summary>
    private int _playerID;

    public int PlayerID {
        get { return _playerID; }
        set { _playerID = value; }
    }

    /// <summary>
    /// 登录信息TokenID.
    /// </summary>
    public string TokenID {
        // Read from the shared data context, not from a field, so it reflects whatever
        // GameDataChange last stored for Token_S.
        get {
            return QueryString(DataType.Token_S);
        }

        // Setting goes through GameDataChange, so a new token is both stored and broadcast as a
        // Common_GameDataChange like any other game value.
        set {
            GameDataChange(DataType.Token_S, value);
        } 
    }

    /// <summary>
    /// Returns 0 when the context has no int property for the type, so a missing entry and a stored
    /// zero look the same to callers; Exp_L is also read through here as an int.
    /// </summary>
    public int QueryInt(DataType type) {
        EZData.Property<int> prop = GameManager.Instance.GameDataContext.GetIntProp(type);
        if (prop != null) {
            return prop.GetValue();
        }
        return 0;
    }

    /// <summary>
    /// Returns string.Empty rather than null when no string property exists, so callers can test
    /// with IsNullOrEmpty.
    /// </summary>
    public string QueryString(DataType type) {
        EZData.Property<string> prop = GameManager.Instance.GameDataContext.GetStringProp(type);
        if (prop != null) {
            return prop.GetValue();
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns false when no bool property exists for the type.
    /// </summary>
    public bool QueryBool(DataType type) {
        EZData.Property<bool> prop = GameManager.Instance.GameDataContext.GetBoolProp(type);
        if (prop != null) {
            return prop.GetValue();
        }
        return false;
    }

    public void PlayGetEffect(List<DortaZo.ChangeItem> items) {
        // Uses the position of the root of the current UI camera's hierarchy as the effect origin
        // when no position is given.
        PlayGetEffect(items, NGUITools.GetRoot(UICamera.currentCamera.gameObject).transform.position);
    }

    /// <summary>
    /// Passes the currently stored amount as the old value and item.num as the gain. For example,
    /// with gold 100 and an item of 50 gold, the inner overload broadcasts (150, 100, 0). Only
    /// GOLD, GEMS and EXP items produce an effect; other types are skipped. For EXP the current
    /// Level_I is passed, so a level of 0 makes the inner call log an error and skip the effect.
    /// </summary>
    public void PlayGetEffect(List<DortaZo.ChangeItem> items, Vector3 pos) {
        // A null list is silently ignored.
        if (items == null) {
            return;
        }

        foreach (var item in items) {
            switch (item.type) {
            case DortaZo.CHANGETYPE.GOLD:
                PlayGetEffect(DataType.Gold_I, QueryInt(DataType.Gold_I), item.num, pos, 0);
                break; 
            case DortaZo.CHANGETYPE.GEMS:
                PlayGetEffect(DataType.Gems_I, QueryInt(DataType.Gems_I), item.num, pos, 0);
                break;
            case DortaZo.CHANGETYPE.EXP:
                PlayGetEffect(DataType.Exp_L, QueryInt(DataType.Exp_L), item.num, pos, QueryInt(DataType.Level_I));
                break;
            }
        }
    }

    /// <summary>
    /// 报告奖励类型的钻石数
    /// </summary>
    /// <param name="itemList">变化物品列表</param>
    /// <param name="type">事件名称</param>
    public void BroadcastRewardGEMS(List<DortaZo.ChangeItem> itemList, TalkingDataRewardGemsType type) {
        // Every GEMS entry is broadcast separately, so a list with two GEMS items produces two
        // analytics events rather than one summed event.
        int count = itemList.Count;
        for (int i = 0; i < count; i++) {
            DortaZo.ChangeItem item = itemList[i];
            if (item.type == DortaZo.CHANGETYPE.GEMS) {
                BroadcastRewardGEMS(item.num, type);
            }
        }
    }

    /// <summary>
    /// 报告奖励类型的钻石数
    /// </summary>
    /// <param name="virtualAmount">虚拟币数量</param>
    /// <param name="type">来源名称</param>
    public void BroadcastRewardGEMS(double virtualAmount, TalkingDataRewardGemsType type) {
        // The amount is sent as a double, matching the Messenger's generic signature for this
        // message name.
        Summoner.Messenger<double, TalkingDataRewardGemsType>.Broadcast(GameTools.ToName(MsgName.TalkingData_RewardGEMS), virtualAmount, type);
    }

    public void BroadcastGemsPurchase(List<DortaZo.ChangeItem> itemList, TalkingDataGemsPurchaseType type) {
        // Only COST_GEMS entries count as gem spending; GEMS entries in the same list are ignored
        // here.
        int count = itemList.Count;
        for (int i = 0; i < count; i++) {
            DortaZo.ChangeItem item = itemList[i];
            if (item.type == DortaZo.CHANGETYPE.COST_GEMS) {
                BroadcastGemsPurchase(item.num, type);
            }
        }
    }

    /// <summary>
    /// 钻石购买
    /// </summary>
    /// <param name="virtualAmount">虚拟币数量</param>
    /// <param name="type">来源类型</param>
    public void BroadcastGemsPurchase(double virtualAmount, TalkingDataGemsPurchaseType type) {
        Summoner.Messenger<double, TalkingDataGemsPurchaseType>.Broadcast(GameTools.ToName(MsgName.TalkingData_GemsPurchase), virtualAmount, type);
    }

    /// <summary>
    /// 自定义的事件
    /// </summary>
    /// <param name="id">事件ID</param>
    public void CustomEvent(string id) {
        // Sends the event with a null parameter dictionary, so listeners must accept a missing
        // attribute map.
        Summoner.Messenger<string, Dictionary<string, object>>.Broadcast(GameTools.ToName(MsgName.TalkingData_CustomEvent), id, null);
    }

    /// <summary>
    /// Packs the effect data into one Vector3: x is the new total (old plus added), y is the old
    /// value and z is the level. Float components hold integers exactly only up to 16,777,216, so
    /// larger amounts arrive rounded.
    /// </summary>
    public void PlayGetEffect(DataType type, int oldValue, int addValue, Vector3 pos, int level = 0) {
        // Experience effects need the player level to be drawn, so a level below 1 is rejected;
        // for gold and gems the level argument is ignored.
        if (type == DataType.Exp_L && level <= 0) {
            GameLog.LogError(GameLog.GameLogType.UI, "[Error]GameMgr::PlayGetEffect. type is exp but level is less than 1!");
            return;
        }

        Summoner.Messenger<DataType, Vector3, Vector3>.Broadcast(GameTools.ToName(MsgName.LobbyTop_PlayGetEffect), type, new Vector3(oldValue + addValue, oldValue, level), pos);
    }

    public void ShowOpenChest(List<DortaZo.ChangeItem> itemList) {
        // Hands the whole change list to the chest-opening UI by message name; nothing is
        // validated here.
        Summoner.Messenger<List<DortaZo.ChangeItem>>.Broadcast(GameTools.ToName(MsgName.OpenChest_Show), itemList);
    }

    public void ShowReward(List<DortaZo.ChangeItem> itemList) {
        Summoner.Messenger<List<DortaZo.ChangeItem>>.Broadcast(GameTools.ToName(MsgName.ShowReward_Show), itemList);
    }

    /// <summary>
    /// Compares the stored amount with the cap from TD_CommonConfigDataManage, counting reaching
    /// the cap as full; any type other than gold or gems is never full.
    /// </summary>
    public bool IsMoneyFull(DataType type) {
        switch (type) {
        case DataType.Gold_I:
            int curGold = QueryInt(DataType.Gold_I);
            return curGold >= TD_CommonConfigDataManage.Instance.MaxGold;
        case DataType.Gems_I:
            int curGems = QueryInt(DataType.Gems_I);
            return curGems >= TD_CommonConfigDataManage.Instance.MaxGems;
        }
        return false;
    }

    public void GameDataChange(DataType type, string value) {
        //旧数据(新数据只提供新值，自动获取旧值);
        string oldData = QueryString(type);
        string newData = value;

        GameManager.Instance.GameDataContext.Set(type, value);
        // The enum's name string is the property key that listeners compare against, so renaming a
        // DataType member changes the key they see.
        PropertyChange(type.ToString(), newData, oldData);
    }

    public void GameDataChange(DataType type, int value) {
        // Same ordering as the string overload: read old, store, then broadcast.
        int oldData = QueryInt(type);
        int newData = value;

        GameManager.Instance.GameDataContext.Set(type, value);
        PropertyChange(type.ToString(), newData, oldData);
    }

    public void GameDataChange(DataType type, bool value) {
        // Same ordering as the string overload: read old, store, then broadcast.
        bool oldData = QueryBool(type);
        bool newData = value;

        GameManager.Instance.GameDataContext.Set(type, value);
        PropertyChange(type.ToString(), newData, oldData);
    }

    /// <summary>
    /// 游戏数据更改的统一.
    /// </summary>
    /// <param name="propName">Property name.</param>
    /// <param name="newData">New data.</param>
    /// <param name="oldData">Old data.</param>
    private void PropertyChange(string propName, object newData, object oldData) {
        // Listeners are notified first; the server-time bookkeeping in HttpProtocolEvent runs
        // after the broadcast call returns.
        Summoner.Messenger<string, object, object>.Broadcast(GameTools.ToName(MsgName.Common_GameDataChange), propName, newData, oldData);

        //处理预先协议事件.
        HttpProtocolEvent(propName);
    }

    /// <summary>
    /// 增量 增加数据 用于获得货币或者物品
    /// </summary>
    /// <param name="item">增加的货币或者物品信息</param>
    public void AddGameData(DortaZo.ChangeItem item) {
        // Adds item.num to the stored value and writes the sum back through GameDataChange, so
        // each gain is broadcast. For example, 500 gold plus an item of 120 stores 620. The
        // addition is plain int arithmetic; in C#'s default unchecked context a sum beyond
        // int.MaxValue wraps negative. LEVEL and ARENA are not handled here and fall through
        // silently.
        switch (item.type) {
        case DortaZo.CHANGETYPE.GOLD:
            int gold = QueryInt(DataType.Gold_I);
            GameDataChange(DataType.Gold_I, gold + item.num);
            break;
        case DortaZo.CHANGETYPE.GEMS:
            int gems = QueryInt(DataType.Gems_I);
            GameDataChange(DataType.Gems_I, gems + item.num);
            break;
        case DortaZo.CHANGETYPE.EXP:
            int exp = QueryInt(DataType.Exp_L);
            GameDataChange(DataType.Exp_L, exp + item.num);
            break;
        case DortaZo.CHANGETYPE.TROPHY:
            int trophp = QueryInt(DataType.Trophy_I);
            GameDataChange(DataType.Trophy_I, trophp + item.num);
            break;
        case DortaZo.CHANGETYPE.RMB:
            int rmb = QueryInt(DataType.RMB_I);
            GameDataChange(DataType.RMB_I, rmb + item.num);
            break;
        case DortaZo.CHANGETYPE.CARD:
            // A card item carries a template ID; its CardGroupID is the key used for the
            // owned-card dictionary.
            TD_CardsData tdCard = TD_CardsDataManage.Instance.GetTD_CardsData(item.id);
            CardData cardData = tdCard != null ? GetCardData(tdCard.CardGroupID) : null;
            // An owned card only has its count raised in place. Only the new-card branch goes
            // through SetCardData, which schedules the delayed refresh and broadcast.
            if (cardData != null)
                cardData.AddNumber(item.num);
            else {
                // Reached when the template is unknown or the card is not yet owned; the new entry
                // is built from the template ID and the received count.
                SetCardData(CardData.GetData(item.id, item.num));
            }
            break;
        }
    }

    /// <summary>
    /// 绝对量 根据当前状态 刷新数据
    /// </summary>
    /// <param name="item">刷新的货币或物品信息</param>
    public void UpdateGameData(DortaZo.ChangeItem item) {
        // Overwrites the stored value with item.num instead of adding, for syncing absolute values
        // from the server. Unlike AddGameData it also covers LEVEL and ARENA, and it logs an error
        // for any other type, CARD included.
        switch (item.type) {
        case DortaZo.CHANGETYPE.GOLD:
            GameDataChange(DataType.Gold_I, item.num);
            break;
        case DortaZo.CHANGETYPE.GEMS:
            GameDataChange(DataType.Gems_I, item.num);
            break;
        case DortaZo.CHANGETYPE.EXP:
            GameDataChange(DataType.Exp_L, item.num);
            break;
        case DortaZo.CHANGETYPE.TROPHY:
            GameDataChange(DataType.Trophy_I, item.num);
            break;
        case DortaZo.CHANGETYPE.RMB:
            GameDataChange(DataType.RMB_I, item.num);
            break;
        case DortaZo.CHANGETYPE.LEVEL:
            GameDataChange(DataType.Level_I, item.num);
            break;
        case DortaZo.CHANGETYPE.ARENA:
            GameDataChange(DataType.Arena_I, item.num);
            break;
        default:
            GameLog.LogError(GameLog.GameLogType.GAME, "[Error]GameMgr::UpdateGameData. The type of untreated. Type = " + item.type);
            break;
        }
    }

    /// <summary>
    /// 时间.
    /// </summary>
    private float LoginStopTimer;

    private void HttpProtocolEvent(string propName) {
        // Matches on the enum name because PropertyChange passes the name string, not the enum.
        if (propName == DataType.ServerTime_I.ToString()) {
            LoginStopTimer = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// 服务器时间
    /// </summary>
    public long ServerTime {
        get {
            // Extrapolates the last server timestamp with local elapsed time. Both clock readings
            // are truncated to whole seconds separately, so the result can be off by one. Example:
            // server value 1,000,000 received at realtime 12.7 s, read at 20.3 s: 1,000,000 + 20 −
            // 12 = 1,000,008.
            long time = QueryInt(DataType.ServerTime_I) + (long)Time.realtimeSinceStartup - (long)LoginStopTimer;
            return time;
        }
    }

    /// <summary>
    /// 服务器时间
    /// </summary>
    public DateTime ServerDateTime {
        get {
            // Treats ServerTime as a count of seconds added to AppConst.ChinaStandardTime.
            return AppConst.ChinaStandardTime.AddSeconds(ServerTime);
        }
    }

    /// <summary>
    /// 是否能购买
    /// </summary>
    /// <param name="type">检测的物品类型</param>
    /// <param name="num">价格</param>
    /// <param name="showTips">失败时 是否显示提示</param>
    /// <returns>能否购买</returns>
    public bool CanBuy(DortaZo.CHANGETYPE type, int num, bool showTips = false) {
        // Only gold and gems are checked. For any other type the held amount stays 0 and no tip
        // text is set, so the result is true only when num is 0 or below, and no tip is ever
        // shown.
        int hasNum = 0;
        string tipContent = string.Empty;
        switch (type) {
        case DortaZo.CHANGETYPE.GOLD:
            hasNum = QueryInt(DataType.Gold_I);
            tipContent = LocalizationManager.Out_of_Gold_Title;
            break;
        case DortaZo.CHANGETYPE.GEMS:
            hasNum = QueryInt(DataType.Gems_I);
            tipContent = LocalizationManager.Out_of_Gems_Title;
            break;
        }

        // The tip is shown only on failure and only when the caller asked for it; the return value
        // does not depend on showTips.
        if (showTips && !string.IsNullOrEmpty(tipContent) && hasNum < num) {
            MessageTips.Show(tipContent);
        }
        return hasNum >= num;
    }

    #region 活动战斗宝箱

    public int GetBattleChestCount() {
        int count = 0;
        // Counts slots whose ChestID is positive; an empty slot appears to hold a ChestID of 0 or
        // less.
        foreach (BattleChestData data in SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetDataList<BattleChestData>()) {
            if (data.ChestID > 0) {
                count++;
            }
        }
        return count;
    }

    #endregion

    #region All Game Data Map

    /// <summary>
    /// 活动记录
    /// </summary>
    private GameDataMap _activityLogDataMap;

    public GameDataMap ActivityLogDataMap {
        get {
            if (_activityLogDataMap == null) {
                // Created on first access with the message name it is given; each GameDataMap
                // property below follows the same lazy pattern, so none exists until something
                // reads it.
                _activityLogDataMap = new GameDataMap(GameTools.ToName(MsgName.Common_ActivityLogDataChange));
            }
            return _activityLogDataMap;
        }
    }

    /// <summary>
    /// 活动战斗宝箱
    /// </summary>
    private GameDataMap _battleChestDataList;

    public GameDataMap BattleChestDataList {
        get {
            if (_battleChestDataList == null) {
                _battleChestDataList = new GameDataMap(GameTools.ToName(MsgName.Common_BattleChestDataChange));
            }
            return _battleChestDataList;
        }
    }

    /// <summary>
    /// 免费宝箱
    /// </summary>
    private GameDataMap _freeChestDataList;

    public GameDataMap FreeChestDataList {
        get {
            if (_freeChestDataList == null) {
                _freeChestDataList = new GameDataMap(GameTools.ToName(MsgName.Common_FreeChestDataChange));
            }
            return _freeChestDataList;
        }
    }

    /// <summary>
    /// CardDataList 卡牌协议 卡牌list
    /// </summary>
    private Dictionary<int, CardData> _cardDataMap = new Dictionary<int, CardData>();

    /// <summary>
    /// 所有卡牌列表
    /// </summary>
    public List<CardData> CardDataList {
        get {
            // Builds a new list on every call in dictionary enumeration order, so callers get a
            // copy that is not sorted and whose order is not guaranteed.
            List<CardData> cardList = new List<CardData>();

            foreach (KeyValuePair<int, CardData> item in _cardDataMap) {
                cardList.Add(item.Value);

            }
            return cardList;
        }
    }

    /// <summary>
    /// Keys are CardData.ID values, which callers compare against template CardGroupIDs.
    /// </summary>
    public bool IsHashCard(int cardID) {
        return _cardDataMap.ContainsKey(cardID);
    }

    public void SetCardDatas(List<CardData> cardDataList) {
        // Each card goes through SetCardData, but the delayed refresh is shared, so a batch still
        // triggers a single broadcast.
        foreach (CardData card in cardDataList) {
            SetCardData(card);
        }
    }

    public int GetNewCardCount() {
        int newCardCount = 0;
        foreach (KeyValuePair<int, CardData> item in _cardDataMap) {
            if (item.Value.IsNew) {
                newCardCount++;
            }
        }
        return newCardCount;
    }

    public CardData GetFirstUpgradeCardData() {
        // Returns the first upgradeable card in dictionary enumeration order, which is not a
        // defined ranking; null if none can upgrade.
        foreach (KeyValuePair<int, CardData> item in _cardDataMap) {
            if (item.Value.CanUpgrade) {
                return item.Value;
            }
        }
        return null;
    }

    public int GetCanUpgradeCardCount() {
        int count = 0;
        foreach (KeyValuePair<int, CardData> item in _cardDataMap) {
            if (item.Value.CanUpgrade) {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Stores or replaces the card under its ID, then schedules DelayRefreshCardDataInfo in 0.1 s
    /// unless one is already pending. A burst of calls within that window therefore produces one
    /// refresh, 0.1 s after the first call.
    /// </summary>
    public void SetCardData(CardData data) {
        CardData oldData = null;
        if (_cardDataMap.TryGetValue(data.ID, out oldData)) {
            oldData = null;
        }

        _cardDataMap[data.ID] = data;

        // The method is referenced by name string, so renaming DelayRefreshCardDataInfo requires
        // changing both string literals.
        if (!IsInvoking("DelayRefreshCardDataInfo")) {
            Invoke("DelayRefreshCardDataInfo", 0.1f);
        }
    }

    /// <summary>
    /// Broadcasts the card change before rebuilding the unowned-card list.
    /// </summary>
    private void DelayRefreshCardDataInfo() {
        Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.Common_CardDataChange));
        RefreshNotCardDatas();
    }

    /// <summary>
    /// Finds an epic card in the player's collection that is not in the current team. The inner
    /// loop leaves index at the matching slot or at the last slot, and a card is returned only when
    /// the last slot was reached without a match. With team [5,7,9], card 7 stops at index 1 and is
    /// skipped, while card 4 ends at index 2 with 9 ≠ 4 and is returned. With an empty team, count
    /// − 1 is −1, so no card is ever returned.
    /// </summary>
    public CardData GetFirstPurpleCard() {
        List<int> teamInfo = GetTeamInfo(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.CurTeamID_I));
        foreach (KeyValuePair<int, CardData> item in _cardDataMap) {
            // Epic rarity is compared straight from the card table.
            if (item.Value.TdCardData.Rarity == (int)RarityType.Epic) {
                int index = 0;
                int count = teamInfo.Count;
                for (int i = 0; i < count; i++) {
                    index = i;
                    if (teamInfo[i] == item.Value.ID) {
                        break;
                    }
                }
                if (index == count - 1 && teamInfo[index] != item.Value.ID) {
                    return item.Value;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null when the card is not owned.
    /// </summary>
    public CardData GetCardData(int cardID) {
        CardData data = null;
        _cardDataMap.TryGetValue(cardID, out data);
        return data;
    }

    public CardData GetCardData(int cardID, int cardTid) {
        CardData data = GetCardData(cardID);
        if (data == null) {
            // Falls back to a card built from the template ID, so callers get display data even
            // for unowned cards.
            data = CardData.GetData(cardTid);
        }
        return data;
    }

    /// <summary>
    /// 升级时检测新卡牌;
    /// </summary>
    /// <param name="cardID"></param>
    public void CheckNewCard(int cardID) {
        // Only owned cards are checked; an unknown ID does nothing.
        CardData data = null;
        if (_cardDataMap.TryGetValue(cardID, out data)) {
            data.CheckNew();
        }
    }

    public CardData GetCardDataByTID(int cardTID) {
        // Resolves the template to its group ID, then returns the owned card or a template-only
        // card; null only when the template does not exist.
        TD_CardsData td = TD_CardsDataManage.Instance.GetTD_CardsData(cardTID);
        if (td == null) {
            return null;
        }
        return GetCardData(td.CardGroupID, cardTID);
    }

    /// <summary>
    /// 活动王冠宝箱
    /// </summary>
    private GameDataMap _crownChestDataList;

    public GameDataMap CrownChestDataList {
        get {
            if (_crownChestDataList == null) {
                _crownChestDataList = new GameDataMap(GameTools.ToName(MsgName.Common_CrownChestDataChange));
            }
            return _crownChestDataList;
        }
    }

    /// <summary>
    /// 捐赠记录
    /// </summary>
    private GameDataMap _donateCardLogDataMap;

    public GameDataMap DonateCardLogDataMap {
        get {
            if (_donateCardLogDataMap == null) {
                _donateCardLogDataMap = new GameDataMap(GameTools.ToName(MsgName.Common_DonateCardLogDataChange));
            }
            return _donateCardLogDataMap;
        }
    }
    /// <summary>
    /// HaveHeroList 拥有的英雄列表 key：英雄ID;
    /// </summary>
    private Dictionary<int, ObjectData> _haveHeroMap;

    private Dictionary<int, ObjectData> HaveHeroMap {
        get {
            // Built from the full hero config, not just owned heroes; ownership is read from the
            // IsHave_I field. Because an empty map counts as unbuilt, an empty config makes every
            // access rebuild it. A duplicate hero id in the config makes Dictionary.Add throw.
            if (_haveHeroMap == null || _haveHeroMap.Count <= 0) {
                _haveHeroMap = new Dictionary<int, ObjectData>();
                List<TD_HeroData> list = TD_HeroDataManage.Instance.TD_HeroDataList;
                for (int i = 0; i < list.Count; i++) {
                    TD_HeroData item = list[i];
                    if (item != null) {
                        _haveHeroMap.Add(item.id, Formatfactory.GetHeroData(item));
                    }
                }
            }
            return _haveHeroMap;
        }
    }

    /// <summary>
    /// TeamHeroList    队伍里的英雄 key ：队伍id
    /// </summary>
    private Dictionary<int, int> _heroMap = new Dictionary<int, int>();

    /// <summary>
    /// 获取当前已有的英雄数
    /// </summary>
    /// <returns></returns>
    public int GetHasHeroCount() {
        // Counts entries in the team-to-hero map, that is the teams that have a hero assigned.
        return _heroMap.Count;
    }

    public int GetTeamHeroID(int teamID) {
        int heroID = 0;
        if (!_heroMap.TryGetValue(teamID, out heroID)) {
            // −1 marks a team with no hero set, so it cannot be confused with a stored hero ID of
            // 0.
            return -1;
        }
        return heroID;
    }

    /// <summary>
    /// 获取当前队伍使用英雄的信息
    /// </summary>
    /// <returns>当前队伍使用英雄的信息</returns>
    public ObjectData GetCurrentTeamHero() {
        // With no hero assigned, −1 is looked up and the result is null unless the config defines
        // that ID.
        int heroID = GetTeamHeroID(QueryInt(DataType.CurTeamID_I));
        ObjectData current = GetHeroData(heroID);
        return current;
    }

    public ObjectData GetHeroData(int heroID) {
        ObjectData data;
        if (!HaveHeroMap.TryGetValue(heroID, out data)) {
            return null;
        }
        return data;
    }

    public void SetTeamHero(int teamID, int heroID) {
        // Overwrites any previous hero for the team and always broadcasts, even if the value is
        // unchanged.
        _heroMap[teamID] = heroID;
        Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.Common_TeamHeroChange));
    }

    public void SetHaveHero(DortaZo.HeroInfo heroInfo) {
        if (heroInfo == null) {
            return;
        }
        ObjectData data;
        // Heroes missing from the config are logged and dropped, since the map holds only
        // configured heroes.
        if (!HaveHeroMap.TryGetValue(heroInfo.id, out data)) {
            GameLog.LogError(GameLog.GameLogType.GAME, "配置内无该英雄信息 ID = " + heroInfo.id);
            return;
        }
        Formatfactory.RefreshHeroData(data, heroInfo);
        Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.Common_HaveHeroChange));
    }

    /// <summary>
    /// 技能升级，刷新英雄数据
    /// </summary>
    /// <param name="level"></param>
    public void SetHaveHero(int id, int level, int exp) {
        ObjectData data;
        if (!HaveHeroMap.TryGetValue(id, out data)) {
            GameLog.LogError(GameLog.GameLogType.GAME, "配置内无该英雄信息 ID = " + id);
            return;
        }
        // The fixed 1 and 0 are passed straight to RefreshHeroData alongside the given exp and
        // level.
        Formatfactory.RefreshHeroData(data, id, 1, exp, level, 0);
        Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.Common_HaveHeroChange));
    }

    public List<int> GetUnlockHeroIDList() {
        List<int> countList = new List<int>();
        foreach (KeyValuePair<int, ObjectData> item in HaveHeroMap) {
            // A hero counts as unlocked when its IsHave_I value is above 0.
            if (item.Value.QueryInt(DisplayType.IsHave_I.ToString()) > 0) {
                countList.Add(item.Key);
            }
        }
        return countList;
    }

    /// <summary>
    /// 获取英雄界面要显示的英雄列表
    /// 已经排除已上阵的英雄
    /// </summary>
    /// <returns></returns>
    public List<int> GetHeroIDList() {
        List<int> countList = new List<int>();
        foreach (KeyValuePair<int, ObjectData> item in HaveHeroMap) {
            // The current team's hero is looked up again on every iteration; every other
            // configured hero is included, owned or not.
            if (item.Key != GetTeamHeroID(this.QueryInt(DataType.CurTeamID_I))) {
                countList.Add(item.Key);
            }
        }
        return countList;
    }

    /// <summary>
    /// pageID从0开始
    /// </summary>
    /// <param name="pageID"></param>
    /// <returns></returns>
    public List<int> GetHeroIDList(int pageID) {
        // Pages of six heroes over the same filtered set, skipping the first pageID × 6 matches.
        // For example, pageID 1 skips six heroes and returns the next six, fewer on the last page.
        // A negative pageID skips nothing and returns the first page.
        List<int> heroList = new List<int>();
        int counter = 0;
        foreach (KeyValuePair<int, ObjectData> item in HaveHeroMap) {
            if (item.Key != GetTeamHeroID(this.QueryInt(DataType.CurTeamID_I))) {  //排除已上阵的英雄
                if (counter < pageID * 6) {
                    counter++;
                    continue;
                }
                counter++;
                heroList.Add(item.Key);
                if (heroList.Count == 6) {
                    break;
                }
            }
        }

        return heroList;
    }

    /// <summary>
    /// 邮件详细
    /// </summary>
    private GameDataMap _mailDetailDataMap;

    public GameDataMap MailDetailDataMap {
        get {
            if (_mailDetailDataMap == null) {
                _mailDetailDataMap = new GameDataMap(GameTools.ToName(MsgName.Common_MailDetailDataChange));
            }
            return _mailDetailDataMap;
        }
    }


    /// <summary>
    /// PVE邮件详细
    /// </summary>
    private GameDataMap _mailDetailPveDataMap;

    public GameDataMap MailDetailPveDataMap {
        get {
            if (_mailDetailPveDataMap == null) {
                _mailDetailPveDataMap = new GameDataMap(GameTools.ToName(MsgName.Common_MailDetailPveDataChange));
            }
            return _mailDetailPveDataMap;
        }
    }

    /// <summary>
    /// 商城卡牌
    /// </summary>
    private GameDataMap _mallCardData;

    public GameDataMap MallCardData {
        get {
            if (_mallCardData == null) {
                _mallCardData = new GameDataMap(GameTools.ToName(MsgName.Common_MallCardDataChange));
            }
            return _mallCardData;
        }
    }

    /// <summary>
    /// 商城月卡
    /// </summary>
    private GameDataMap _monthlyMallCardDatas;

    public GameDataMap MonthlyMallCardDatas {
        get {
            if (_monthlyMallCardDatas == null) {
                _monthlyMallCardDatas = new GameDataMap(GameTools.ToName(MsgName.Common_MallMonthlyCardDataChange));
            }
            return _monthlyMallCardDatas;
        }
    }

    public void SetMallCardData(DortaZo.MallCardShow data, int index) {
        if (data == null) {
            GameLog.LogError(GameLog.GameLogType.GAME, "[Error]GameMgr::SetMallCardData. Mall card show is null!");
            return;
        }
        if (!MallCardData.Contains(index)) {
            // The entry is keyed by index, and the refreshed object is stored again through
            // SetData.
            MallCardData.SetData(Formatfactory.GetMallCardData(index, data, true));
        } else {
            MallCardData.SetData(Formatfactory.RefreshMallCardData(MallCardData.GetData<ObjectData>(index), index, data, true));
        }
    }

    public void SetMonthlyMallCardData(DortaZo.MallCardShow data, int index, bool isCanBuy) {
        if (data == null) {
            GameLog.LogError(GameLog.GameLogType.GAME, "[Error]GameMgr::SetMonthlyMallCardData. Mall card show is null!");
            return;
        }
        // Existence is checked by data.cardId, while index and isCanBuy are passed to the factory
        // for both the create and refresh paths.
        if (!MonthlyMallCardDatas.Contains(data.cardId)) {
            MonthlyMallCardDatas.SetData(Formatfactory.GetMallCardData(index, data, isCanBuy));
        } else {
            MonthlyMallCardDatas.SetData(Formatfactory.RefreshMallCardData(MonthlyMallCardDatas.GetData<ObjectData>(data.cardId), index, data, isCanBuy));
        }
    }

    /// <summary>
    /// 商城宝箱
    /// </summary>
    private GameDataMap _mallChestData;

    public GameDataMap MallChestData {
        get {
            if (_mallChestData == null) {
                _mallChestData = new GameDataMap(GameTools.ToName(MsgName.Common_MallChestDataChange));
            }
            return _mallChestData;
        }
    }

    public void SetMallChestData(DortaZo.MallChestShow data) {
        if (data == null) {
            GameLog.LogError(GameLog.GameLogType.GAME, "[Error]GameMgr::SetMallCardData. Mall card show is null!");
            return;
        }
        // New chests are added through SetData; existing ones are refreshed in place and not
        // passed to SetData again.
        if (!MallChestData.Contains(data.chestId)) {
            MallChestData.SetData(Formatfactory.GetMallChestData(data));
        } else {
            Formatfactory.RefreshMallChestData(MallChestData.GetData<ObjectData>(data.chestId), data);
        }
    }

    /// <summary>
    /// 钻石数
    /// </summary>
    private GameDataMap _gemsDataList;

    public GameDataMap GemsDataList {
        get {
            if (_gemsDataList == null) {
                _gemsDataList = new GameDataMap(GameTools.ToName(MsgName.Common_MallGemsDataChange));
            }
            return _gemsDataList;
        }
    }

    /// <summary>
    /// 金币
    /// </summary>
    private GameDataMap _goldDataList;

    public GameDataMap GoldDataList {
        get {
            if (_goldDataList == null) {
                _goldDataList = new GameDataMap(GameTools.ToName(MsgName.Common_MallGoldDataChange));
            }
            return _goldDataList;
        }
    }

    /// <summary>
    /// Stays null until RefreshNotCardDatas first runs, so the two readers below must not be used
    /// before then.
    /// </summary>
    private List<CardData> _notHasCardDataList;

    /// <summary>
    /// 获取没有的卡牌列表
    /// </summary>
    public List<CardData> GetNotHasCardDataList() {
        return _notHasCardDataList;
    }

    /// <summary>
    /// 获取未解锁的卡牌数量;
    /// </summary>
    /// <returns></returns>
    public int GetNotHaveCardsCount() {
        // Throws if called before RefreshNotCardDatas has run, because the list is still null.
        return _notHasCardDataList.Count;
    }

    /// <summary>
    /// Walks all card templates and keeps one zero-count card per group that is not owned and whose
    /// template has IsUse set. The first qualifying template in config order represents its group.
    /// Templates that fail to build are logged and skipped, but their group stays marked, so later
    /// templates of that group are not tried. The list is rebuilt from scratch and sorted by
    /// TAreaUnlock ascending; List.Sort is unstable, so ties may change order between refreshes.
    /// </summary>
    public void RefreshNotCardDatas() {
        List<int> exsitCardIDs = new List<int>();

        _notHasCardDataList = new List<CardData>();
        List<TD_CardsData> list = TD_CardsDataManage.Instance.List;
        for (int i = 0, n = list.Count; i < n; ++i) {
            TD_CardsData item = list[i];
            int cardId = item.CardGroupID;
            if (!IsHashCard(cardId) && !exsitCardIDs.Contains(cardId) && item.IsUse) {
                exsitCardIDs.Add(cardId);
                CardData data = CardData.GetData(item.CardID, 0);
                if (data == null) {
                    GameLog.LogError(GameLog.GameLogType.GAME, "[Error]GameMgr::GetNotHasCardIDs. data is not exist TID:" + item.CardID);
                    continue;
                }
                _notHasCardDataList.Add(data);
            }
        }

        _notHasCardDataList.Sort((item1, item2) => { return item1.TAreaUnlock.CompareTo(item2.TAreaUnlock); });
    }

    /// <summary>
    /// 外部排行榜
    /// </summary>
    private GameDataMap _rankFamilyInfoDataMap;
    public GameDataMap RankFamilyInfoDataMap {
        get {
            if (_rankFamilyInfoDataMap == null) {
                _rankFamilyInfoDataMap = new GameDataMap(GameTools.ToName(MsgName.Common_RankFamilyInfoDataChange));
            }
            return _rankFamilyInfoDataMap;
        }
    }

    /// <summary>
    /// 最下面的玩家排行榜
    /// </summary>
    private GameDataMap _rankLastPlayerInfoDataMap;
    public GameDataMap RankLastPlayerInfoDataMap {
        get {
            if (_rankLastPlayerInfoDataMap == null) {
                _rankLastPlayerInfoDataMap = new GameDataMap(GameTools.ToName(MsgName.Common_RankLastPlayerInfoDataChange));
            }
            return _rankLastPlayerInfoDataMap;
        }
    }

    /// <summary>
    /// 内部排行榜
    /// </summary>
    private GameDataMap _rankPlayerInfoDataMap;
    public GameDataMap RankPlayerInfoDataMap {
        get {
            if (_rankPlayerInfoDataMap == null) {
                _rankPlayerInfoDataMap = new GameDataMap(GameTools.ToName(MsgName.Common_RankPlayerInfoDataChange));
            }
            return _rankPlayerInfoDataMap;
        }
    }

    #endregion


    /// <summary>
    /// 队伍信息 key:队伍id
    /// </summary>
    private Dictionary<int, List<int>> _teamInfoMap = new Dictionary<int, List<int>>();

    public void SetTeamInfo(int teamID, int index, int cardID) {
        List<int> teamInfo = GetTeamInfo(teamID);
        // Only the upper bound is checked: an index at or past the slot count is ignored, but the
        // change message is broadcast anyway. The team must already exist, since GetTeamInfo
        // returns null otherwise.
        if (index < teamInfo.Count) {
            teamInfo[index] = cardID;
        }
        Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.Common_TeamInfoChange));
    }

    public void SetTeamInfo(int teamID, List<int> temInfo) {
        // Stores the caller's list itself, so later slot edits through SetTeamInfo change that
        // same list; no broadcast is sent here.
        _teamInfoMap[teamID] = temInfo;
    }

    public List<int> GetTeamInfo(int teamID) {
        List<int> teamInfo = null;
        _teamInfoMap.TryGetValue(teamID, out teamInfo);
        // Returns null for an unknown team.
        return teamInfo;
    }

    public List<int> GetTeamTID(int teamID) {
        List<int> info = GetTeamInfo(teamID);
        List<int> tidList = new List<int>();

        // Empty slots and cards not in the owned dictionary map to 0, so the result keeps one
        // entry per team slot.
        for (int i = 0, n = info.Count; i < n; ++i) {
            CardData data = GetCardData(info[i]);
            if (data == null) {
                tidList.Add(0);
            }
            else {
                tidList.Add(data.TID);
            }
        }

        return tidList;
    }

    /// <summary>
    /// 队伍是否有该卡牌
    /// </summary>
    public bool PackageInTeam(int teamID, int cardID) {
        // An unknown team is treated as containing no cards.
        if (!_teamInfoMap.ContainsKey(teamID))
            return false;
        return _teamInfoMap[teamID].Contains(cardID);
    }

    /// <summary>
    /// 获取剩余的卡牌ID,ID顺序排序
    /// </summary>
    public List<int> GetHasCardIDs(int teamID) {
        // Owned card IDs not in the given team, sorted ascending.
        List<int> list = new List<int>();
        foreach (KeyValuePair<int, CardData> item in _cardDataMap) {
            if (!PackageInTeam(teamID, item.Key)) {
                list.Add(item.Key);
            }
        }
        list.Sort((int data1, int data2) => { return data1.CompareTo(data2); });
        return list;
    }

    /// <summary>
    /// 获取剩余的卡牌列表
    /// </summary>
    public List<CardData> GetHasCardDataList(int teamID) {
        List<CardData> list = new List<CardData>();
        // Same filter as GetHasCardIDs, but returns the card objects in dictionary order.
        foreach (KeyValuePair<int, CardData> item in _cardDataMap) {
            if (!PackageInTeam(teamID, item.Key)) {
                list.Add(item.Value);
            }
        }
        return list;
    }

    /// <summary>
    /// 获取剩余卡牌列表，圣水花费排序
    /// </summary>
    public List<int> GetHasCardIDsByCost(int teamID) {
        List<CardData> dataList = GetHasCardDataList(teamID);
        List<int> list = new List<int>();
        // Sorts ascending by cost, then rarity, then arena unlock, then template ID, so ties are
        // fully ordered; the card IDs are returned, not template IDs.
        dataList.Sort((CardData data1, CardData data2) => {
            if (data1.TCost.CompareTo(data2.TCost) != 0) {
                return data1.TCost.CompareTo(data2.TCost);
            }
            if (data1.TRarity.CompareTo(data2.TRarity) != 0) {
                return data1.TRarity.CompareTo(data2.TRarity);
            }
            if (data1.TAreaUnlock.CompareTo(data2.TAreaUnlock) != 0) {
                return data1.TAreaUnlock.CompareTo(data2.TAreaUnlock);
            }
            return data1.TID.CompareTo(data2.TID);
        });
        foreach (CardData item in dataList) {
            list.Add(item.ID);
        }
        return list;
    }

    /// <summary>
    /// 获取剩余卡牌列表 ，品质排序
    /// </summary>
    public List<int> GetHasCardIDsByRarity(int teamID) {
        List<CardData> dataList = GetHasCardDataList(teamID);
        List<int> list = new List<int>();
        // Same tie-breaking idea with rarity first, then arena unlock, then cost, then template
        // ID.
        dataList.Sort((CardData data1, CardData data2) => {
            if (data1.TRarity.CompareTo(data2.TRarity) != 0) {
                return data1.TRarity.CompareTo(data2.TRarity);
            }
            if (data1.TAreaUnlock.CompareTo(data2.TAreaUnlock) != 0) {
                return data1.TAreaUnlock.CompareTo(data2.TAreaUnlock);
            }
            if (data1.TCost.CompareTo(data2.TCost) != 0) {
                return data1.TCost.CompareTo(data2.TCost);
            }
            return data1.TID.CompareTo(data2.TID);
        });
        foreach (CardData item in dataList) {
            list.Add(item.ID);
        }
        return list;
    }

    /// <summary>
    /// 获取剩余卡牌列表 ，竞技场排序
    /// </summary>
    public List<int> GetHasCardIDsByArena(int teamID) {
        List<CardData> dataList = GetHasCardDataList(teamID);
        List<int> list = new List<int>();
        // Arena unlock first, then rarity, then cost, then template ID.
        dataList.Sort((CardData data1, CardData data2) => {

            if (data1.TAreaUnlock.CompareTo(data2.TAreaUnlock) != 0) {
                return data1.TAreaUnlock.CompareTo(data2.TAreaUnlock);
            }
            if (data1.TRarity.CompareTo(data2.TRarity) != 0) {
                return data1.TRarity.CompareTo(data2.TRarity);
            }
            if (data1.TCost.CompareTo(data2.TCost) != 0) {
                return data1.TCost.CompareTo(data2.TCost);
            }
            return data1.TID.CompareTo(data2.TID);
        });
        foreach (CardData item in dataList) {
            list.Add(item.ID);
        }
        return list;
    }

    /// <summary>
    /// 获取可请求的卡牌列表
    /// </summary>
    public List<int> GetRequestableCardIDs() {
        List<int> choseCardIDList = new List<int>();
        foreach (KeyValuePair<int, CardData> item in _cardDataMap) {
            CardData cardData = item.Value;

            // Only common or rare cards that are not full are offered, and their template IDs
            // are returned.
            if (cardData.TRarity <= (int)RarityType.Rare && !cardData.CardFull) {
                choseCardIDList.Add(cardData.TID);
            }
        }
        return choseCardIDList;
    }

    public int GetTeamCardsValidCount(int teamID) {
        List<int> teamIDs = GetTeamInfo(teamID);
        if (teamIDs == null) {
            GameLog.LogError(GameLog.GameLogType.GAME, "[Error]GameMgr::GetTeamCardsValidCount. teamIDs is null!");
            return 0;
        }

        // Slots holding 0 or a negative ID count as empty. Example: [3, 0, 8, −1] gives 4 − 2 = 2.
        int teamNumber = teamIDs.Count;
        int invalidNumber = 0;
        for (int i = 0; i < teamNumber; i++) {
            if (teamIDs[i] <= 0) {
                invalidNumber++;
            }
        }
        return teamNumber - invalidNumber;
    }
    public int GetHasCardsValidCount(int teamID) {
        // Applies the same positive-ID rule to the owned cards that are not in the team.
        List<int> cards = GetHasCardIDs(teamID);
        int teamNumber = cards.Count;
        int invalidNumber = 0;
        for (int i = 0; i < teamNumber; i++) {
            if (cards[i] <= 0) {
                invalidNumber++;
            }
        }
        return teamNumber - invalidNumber;
    }

    /// <summary>
    /// 获取所有激活卡牌的数量
    /// </summary>
    /// <returns>所有激活卡牌的数量</returns>
    public int GetAllFoundCardsValidCount() {
        // Uses team 1 only: its filled slots plus owned cards outside it. Example: team [3,5,0,8]
        // and owned {3,5,8,12,14} give 3 + 2 = 5. A slot card that is not in the owned set still
        // adds to the first term.
        return GetTeamCardsValidCount(1) + GetHasCardsValidCount(1);
    }
}
