/*
 * Acts as the lobby's relay between game data and the UI areas. Its list properties read the chest
 * lists from GameMgr and sort free and crown chests by ascending OpenTime on every read, so
 * callers can take index 0 as the earliest. Timer callbacks become per-chest-type messages:
 * TimerFinish announces that a chest changed, and ChestTimering forwards each countdown tick with
 * the chest id and the seconds left.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Summoner;

public class LobbyManager : Singleton<LobbyManager> 
{
    /// <summary>
    /// Battle chests are returned in GameMgr's order, unsorted.
    /// </summary>
    public List<BattleChestData> BattleChestDataList
    {
        get
        {
            return SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetDataList<BattleChestData>();
        }
    }

    public List<BattleChestData> FreeChestDataList
    {
        get
        {
            List<BattleChestData> dataList = SingletonMonoBehaviour<GameMgr>.Instance.FreeChestDataList.GetDataList<BattleChestData>(); 
            // The sort runs on every get, so open times 300, 100, 200 come back as 100, 200, 300.
            dataList.Sort((BattleChestData item1, BattleChestData item2) => 
                {
                    return item1.OpenTime.CompareTo(item2.OpenTime);
                });
            return dataList;
        }
    }
    public List<CrownChestData> CrownChestDataList
    {
        get
        {
            List<CrownChestData> dataList = SingletonMonoBehaviour<GameMgr>.Instance.CrownChestDataList.GetDataList<CrownChestData>();
            dataList.Sort((CrownChestData item1, CrownChestData item2) => 
                {
                    return item1.Chest.OpenTime.CompareTo(item2.Chest.OpenTime);
                });
            return dataList;
        }
    }

    internal void TimerFinish(int finishID, BattleChestType type)
    {
        // Chest types other than the three below send nothing.
        switch(type)
        {
            case BattleChestType.BattleChest:
                Messenger<int>.Broadcast(MsgName.LobbyBoard_BattleChestChange.ToName(), finishID);
                break;
            case BattleChestType.FreeChest:
                Messenger<int>.Broadcast(MsgName.LobbyBoard_FreeChestChange.ToName(), finishID);
                break;
            case BattleChestType.CrownChest:
                Messenger<int>.Broadcast(MsgName.LobbyBoard_CrownChestChange.ToName(), finishID);
                break;
        }
    }

    internal void ChestTimering(int id, BattleChestType type, float timeRemaining)
    {
        // Ticks at or below zero are dropped, so listeners only ever receive positive remaining
        // times.
        if(timeRemaining <= 0)
            return;
        switch(type)
        {
            case BattleChestType.BattleChest:
                Messenger<int, float>.Broadcast(MsgName.LobbyBoard_RefreshBatttleChestTime.ToName(), id, timeRemaining);
                break;
            case BattleChestType.FreeChest:
                // FreeChestArea only reacts when this id is 0.
                Messenger<int, float>.Broadcast(MsgName.LobbyBoard_RefreshFreeChestTime.ToName(), id, timeRemaining);
                break;
            case BattleChestType.CrownChest:
                Messenger<int, float>.Broadcast(MsgName.LobbyBoard_RefreshCrownChestTime.ToName(), id, timeRemaining);
                break;
        }
    }
}
