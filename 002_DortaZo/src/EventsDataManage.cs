/*
 * Tracks active scene events by server ID, spawns a pooled effect for each and broadcasts their
 * addition and removal. AddEvents converts the timer and creates the effect through
 * BattleManager's cache, and DelEvents returns that effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventsDataManage : Singleton<EventsDataManage>
{
    private const string EventsPath = "Prefab/Effect/Scene/";
    /// <summary>
    /// Passed to BattleManager as the pool size for each effect.
    /// </summary>
    private int CacheSize = 1;
    private Dictionary<int, EventsData> EventsDataDictionary = new Dictionary<int, EventsData>();

    public EventsData LastEventData { get; private set; }

    /// <summary>
    /// Only events whose effect was created enter the dictionary, but LastEventData and the add
    /// broadcast happen in every case.
    /// </summary>
    public EventsData AddEvents(int id, int tbid, float timer)
    {
        EventsData eData = new EventsData();
        eData.ID = id;
        eData.EventsID = tbid;
        eData.Timer = timer * 0.001f;
        AddEventsEffect(eData);

        LastEventData = eData;

        Summoner.Messenger<EventsData>.Broadcast(GameTools.ToName(MsgName.Battle_WeatherChange_Add), eData);
        return eData;
    }

    private GameObject AddEventsEffect(EventsData eData)
    {
        GameObject obj = null;
        if (eData != null && eData.TDEventsData != null && !string.IsNullOrEmpty(eData.TDEventsData.EventEffect))
        {
            eData.Obj = SingletonMonoBehaviour<BattleManager>.Instance.AddCacheObj(EventsPath, eData.TDEventsData.EventEffect,
                    Vector3.zero, Vector3.one, Quaternion.identity, CacheSize);
            if (eData.Obj != null)
            {
                // A repeated ID with a live effect makes Add throw.
                EventsDataDictionary.Add(eData.ID, eData);
                obj = eData.Obj;
            }
            else
            {
                GameLog.Log(GameLog.GameLogType.General,
                    "EventsDataManage AddEventsEffect() EventsPath=" + EventsPath + " EventEffect=" + eData.TDEventsData.EventEffect + " null");
            }
        }

        return obj;
    }

    /// <summary>
    /// An unknown ID does nothing; a known one releases its effect and broadcasts removal.
    /// </summary>
    public void DelEvents(int id)
    {
        EventsData eData = null;
        EventsDataDictionary.TryGetValue(id, out eData);
        if (eData != null)
        {
            if (eData.Obj != null)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.DelCacheObj(EventsPath + eData.TDEventsData.EventEffect, eData.Obj);
                EventsDataDictionary.Remove(eData.ID);
            }

            Summoner.Messenger<EventsData>.Broadcast(GameTools.ToName(MsgName.Battle_WeatherChange_Remove), eData);
        }
    }

    /// <summary>
    /// Drops the records without returning the effect objects to the cache.
    /// </summary>
    public void Clear()
    {
        EventsDataDictionary.Clear();
        LastEventData = null;
    }
}
