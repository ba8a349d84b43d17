/*
 * Runs named timers that advance only when their owner calls UpdateTimer, usually once per frame.
 * AddTimer stages each new timer in AddList, and the next UpdateTimer moves it into the dictionary
 * before iterating. For each timer, UpdateTimer calls begin on its first update, calls execute
 * whenever the elapsed time passes the next multiple of the interval, and calls end once the count
 * is reached. Finished ids are collected and removed after the loop. A negative count runs until
 * RemoveTimer or RemoveAllTimer.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TimerBaseData
{
    public string ID;
    public float TimeInterval;
    public int Count;
    public int CurrentCount;
    public Action BeginCallBack;
    public Action<float> ExecuteCallBack;
    public Action EndCallBack;
    /// <summary>
    /// Elapsed time summed from deltaTime; 0 marks a timer that has not started.
    /// </summary>
    public float LastTime;
}
public class TimerBase : MonoBehaviour
{
    private Dictionary<string, TimerBaseData> TimerBaseDataDict
        = new Dictionary<string, TimerBaseData>();
    /// <summary>
    /// Staging area so timers added between updates join the dictionary before it is iterated.
    /// </summary>
    private List<TimerBaseData> AddList = new List<TimerBaseData>();
    /// <summary>
    /// Finished ids are gathered here so the dictionary is not changed inside its own foreach.
    /// </summary>
    private List<string> RemoveList = new List<string>();

    /// <summary>
    /// 初始化
    /// </summary>
    public void Initialize()
    {
        RemoveAllTimer();
    }

    /// <summary>
    /// 增加计时器
    /// </summary>
    /// <param name="id">标识ID</param>
    /// <param name="timeInterval">触发间隔时间</param>
    /// <param name="count">触发次数，如果为 -1无限次结算</param>
    /// <param name="beginCallBack">开始回调</param>
    /// <param name="executeCallBack">触发回调</param>
    /// <param name="endCallBack">结束时回调</param>
    public void AddTimer(string id, float timeInterval, int count, Action beginCallBack, Action<float> executeCallBack, Action endCallBack = null)
    {
        if (!string.IsNullOrEmpty(id))
        {
            // Null or empty ids, and ids already active or pending, are ignored; the first
            // registration wins.
            if (!TimerBaseDataDict.ContainsKey(id) && !AddList.Exists(t => t.ID == id))
            {
                TimerBaseData timerBaseData = new TimerBaseData();
                timerBaseData.ID = id;
                timerBaseData.TimeInterval = timeInterval;
                timerBaseData.Count = count;
                timerBaseData.CurrentCount = 0;
                timerBaseData.BeginCallBack = beginCallBack;
                timerBaseData.ExecuteCallBack = executeCallBack;
                timerBaseData.EndCallBack = endCallBack;
                timerBaseData.LastTime = 0;

                AddList.Add(timerBaseData);
            }
        }
    }

    /// <summary>
    /// 刷新计时器
    /// </summary>
    public void UpdateTimer()
    {
        if (AddList.Count > 0)
        {
            foreach (TimerBaseData timerBaseData in AddList)
            {
                // AddTimer's duplicate check means each staged id meets no existing key here.
                TimerBaseDataDict.Add(timerBaseData.ID, timerBaseData);
            }
            AddList.Clear();
        }

        if (TimerBaseDataDict.Count > 0)
        {
            foreach (KeyValuePair<string, TimerBaseData> kvp in TimerBaseDataDict)
            {
                TimerBaseData timerBaseData = kvp.Value;
                // If deltaTime is 0 on that update, LastTime stays 0 and begin runs again on the
                // next one.
                if (timerBaseData.LastTime == 0)
                {
                    if (timerBaseData.BeginCallBack != null)
                    {
                        timerBaseData.BeginCallBack();
                    }
                }

                timerBaseData.LastTime += Time.deltaTime;

                // A count of 0 ends on the first update without any execute call.
                if (timerBaseData.Count >= 0 && timerBaseData.CurrentCount >= timerBaseData.Count)
                {
                    if (timerBaseData.EndCallBack != null)
                    {
                        timerBaseData.EndCallBack();
                    }

                    RemoveList.Add(timerBaseData.ID);
                }
                else if (timerBaseData.LastTime >= timerBaseData.TimeInterval * (timerBaseData.CurrentCount + 1))
                {
                    // Interval 1 and count 3: execute runs at elapsed ≥1, ≥2 and ≥3, and the next
                    // update calls end. At most one execute runs per update, so a long frame
                    // catches up over later frames.
                    timerBaseData.CurrentCount++;
                    if (timerBaseData.ExecuteCallBack != null)
                    {
                        // The value passed is the total elapsed time, not the interval.
                        timerBaseData.ExecuteCallBack(timerBaseData.LastTime);
                    }
                }
            }
            int removeCount = RemoveList.Count;
            if (removeCount > 0)
            {
                for (int i = 0; i < removeCount; i++)
                {
                    TimerBaseDataDict.Remove(RemoveList[i]);
                }

                RemoveList.Clear();
            }
        }
    }

    /// <summary>
    /// 移除指定id的计时器
    /// </summary>
    /// <param name="id"></param>
    public void RemoveTimer(string id)
    {
        if (!string.IsNullOrEmpty(id))
        {
            // Removes both active and pending entries without calling the end callback.
            TimerBaseDataDict.Remove(id);
            AddList.RemoveAll(t => t.ID == id);
        }
    }

    /// <summary>
    /// 移除所有计时器
    /// </summary>
    public void RemoveAllTimer()
    {
        TimerBaseDataDict.Clear();
        AddList.Clear();
        RemoveList.Clear();
    }
}
