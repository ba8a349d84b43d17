/*
 * Holds one chest slot's state from the server and drives its unlock countdown. RefreshData fills
 * the fields, looks up the item table row and registers a named NewTimer countdown whose tick and
 * finish callbacks (ms, mt) report to LobbyManager. ChestTimer recreates that timer when it is
 * missing. GetLeftTime reads the remaining time straight from server time. GetTimeCostGems prices
 * skipping the rest of the countdown from two common config values cached on first use.
 */
using Summoner;
using UnityEngine;
using NewTimer;
using System;
using ProtoBuf;

public class BattleChestData : IWithID
{
    #region member
    /// <summary>
    /// The countdown registered by RefreshTimer; it is null until the first refresh or ChestTimer
    /// access.
    /// </summary>
    NewTimer.Timer.TimerItem _chestTimer;
    TD_CommonConfigData _costData;
    TD_CommonConfigData _timeData;
    #endregion

    #region property

    public int ID
    {
        get;
        set;
    }

    public int ChestID
    {
        get;
        set;
    }

    public long OpenTime
    {
        get;
        set;
    }

    public bool NewCheck 
	{ 
		get; 
		set; 
	}

    public BattleChestType ChestType
    {
        get;
        set;
    }

    public TD_ItemData ItemData
    {
        get;
        set;
    }

    /// <summary>
    /// Copies ID, ChestID, OpenTime and ChestType and reloads ItemData, but leaves NewCheck and the
    /// existing timer untouched.
    /// </summary>
    public void RefreshData(BattleChestData bcData)
    {
        this.ID = bcData.ID;
        this.ChestID = bcData.ChestID;
        this.OpenTime = bcData.OpenTime;
        this.ChestType = bcData.ChestType;
        this.ItemData = TD_ItemDataManage.Instance.GetTD_ItemData(this.ChestID);
    }

    public void RefreshData(int index, BattleChestType type, DortaZo.BattleChest bcData)
    {
        this.ID = index;
        this.ChestID = bcData.chestId;
        this.OpenTime = bcData.openTime;
        this.NewCheck = bcData.newCheck;
        this.ChestType = type;

        // A ChestID of zero or below means an empty slot, so no item table lookup is made.
        if (ChestID > 0)
        {
            this.ItemData = TD_ItemDataManage.Instance.GetTD_ItemData(this.ChestID);
        }
        else
        {
            this.ItemData = null;
        }

        // Re-registering here restarts the countdown from the new OpenTime each time the slot is
        // refreshed from server data.
        _chestTimer = RefreshTimer();
    }

    public static BattleChestData GetData(int index, BattleChestType type, DortaZo.BattleChest bcData)
    {

        BattleChestData entity = new BattleChestData();
        entity.RefreshData(index, type, bcData);

        return entity;
    }

    /// <summary>
    /// Returns -1 when OpenTime is 0; otherwise it returns OpenTime minus server time, floored at
    /// 0. OpenTime 1000 with server time 940 gives 60, and with server time 1010 gives 0.
    /// </summary>
    public float GetLeftTime()
    {
        if (0 == OpenTime)
        {
            return -1;
        }
        return (OpenTime - SingletonMonoBehaviour<GameMgr>.Instance.ServerTime <= 0) ? 0 : OpenTime - SingletonMonoBehaviour<GameMgr>.Instance.ServerTime;
    }

    public NewTimer.Timer.TimerItem ChestTimer
    {
        get
        {
            if (_chestTimer == null)
            {
                _chestTimer = RefreshTimer();
            }
            return _chestTimer;
        }
    }

    #endregion

    /// <summary>
    /// 刷新宝箱Timer
    /// </summary>
    NewTimer.Timer.TimerItem RefreshTimer()
    {
        // The timer name combines the chest type name and the ID, so each slot of each type gets
        // its own timer.
        string chestTimeName = string.Concat("Timer::", System.Enum.GetName(typeof(BattleChestType), ChestType), ID);
        float timerValue = OpenTime - SingletonMonoBehaviour<GameMgr>.Instance.ServerTime;
        // A battle chest never counts down more than its configured open time; a locked (zero) or
        // ready OpenTime gives no countdown.
        if (ItemData != null && ChestType == BattleChestType.BattleChest)
        {
            timerValue = (timerValue < ItemData.OpenTime) ? timerValue : ItemData.OpenTime;
        }

        return NewTimer.Timer.RefreshTimer(string.Concat("Timer::", chestTimeName), timerValue, ms, mt);
    }

    TD_CommonConfigData CostData
    {
        get
        {
            if (_costData == null)
            {
                _costData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Battle_Chest_Cost");
            }
            return _costData;
        }
    }

    TD_CommonConfigData TimeData
    {
        get
        {
            if (_timeData == null)
            {
                _timeData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Battle_Chest_Time");
            }
            return _timeData;
        }
    }

    /// <summary>
    /// Gems scale linearly with time, and ItemData must be set. Every TimeData.Value units of time
    /// cost CostData.Value gems. With cost 1 and time 10, a chest whose full open time is 3600 is
    /// capped at 360, and 95 remaining gives 9.5, rounded up to 10.
    /// </summary>
    public float GetTimeCostGems()
    {
        float cost = float.Parse(CostData.Value, System.Globalization.CultureInfo.InvariantCulture);
        float time = float.Parse(TimeData.Value, System.Globalization.CultureInfo.InvariantCulture);
        float gems = 0;
        

        float allCost = (ItemData.OpenTime / time) * cost;
        // With no time remaining, the full price is charged.
        if (ChestTimer.TimeRemaining > 0)
        {
            gems = ((float)ChestTimer.TimeRemaining / time) * cost;
        }
        else
        {
            gems = allCost;
        }

        gems = (gems > allCost) ? allCost : gems;
        // 向上取整数
        gems = Mathf.Ceil(gems);
        
        return gems;
    }

    /// <summary>
    /// Tick callback that forwards this slot's remaining time to LobbyManager.
    /// </summary>
    private void ms(double timeRemaining)
    {
        Singleton<LobbyManager>.Instance.ChestTimering(ID, ChestType, (float)timeRemaining);
    }

    /// <summary>
    /// Finish callback that tells LobbyManager the slot's countdown ended, then fires the novice
    /// guide trigger with the slot ID.
    /// </summary>
    private void mt()
    {
        Singleton<LobbyManager>.Instance.TimerFinish(ID, ChestType);

        // 【新手引导】
        Summoner.Messenger<TriggerType, string>.Broadcast(GameTools.ToName(MsgName.NoviceGuide_Trigger), TriggerType.BattleChestTimerEnd, ID.ToString());
    }
}
