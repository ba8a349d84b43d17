/*
 * Runs repeating named callbacks on real time. AddTimer and AddCountTimer register a TimerItem in
 * both a list, used for iteration, and a dictionary, used for lookup by name. Every tenth
 * FixedUpdate, Notify fires each item whose interval has elapsed since it last fired, passes it
 * the actual elapsed seconds, and counts down items with a limited count. RemoveTimer and
 * exhausted counts only set isRemoved, and flagged items leave both collections at the end of a
 * Notify pass.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class TimerItem
{
    public string name;
    public float lastTime;
    public float interval;
    /// <summary>
    /// A count of zero or less is never decremented, so the default of -1 repeats the timer until
    /// it is removed.
    /// </summary>
    public int count = -1;
    public bool isRemoved;
    Timer.OnTimer _elapsed;
    public Timer.OnTimer elapsed
    {
        set { _elapsed = value; }
    }

    public void OnTimer(float deltaTime)
    {
        try
        {
            if (_elapsed != null)
                _elapsed(deltaTime);
        }
        catch (System.Exception e)
        {
            // The exception is swallowed, so Notify still updates this item's lastTime and count.
            Debug.LogError("[Error]TimerItem::OnTimer!  Timer name : " + name + "\n" + e);
        }
    }
}

public class Timer: SingletonMonoBehaviour<Timer>
{
    public delegate void OnTimer(float deltaTime);

    static List<TimerItem> allTimerList = new List<TimerItem>();
    static Dictionary<string, TimerItem> allTimerDict = new Dictionary<string, TimerItem>();
    static List<string> removeList = new List<string>();

    public void Init()
    { }

    int frameCount;
    void FixedUpdate()
    {
        // Notify runs only on every tenth fixed step, so shorter intervals fire at that coarser
        // rate. Time.realtimeSinceStartup is unaffected by Time.timeScale.
        if(++frameCount >= 10)
        {
            frameCount = 0;
            float nowTime = Time.realtimeSinceStartup;
            Notify(nowTime);
        }
    }

    static void Notify(float nowTime)
    {
        // The length is captured first, so timers added by callbacks during this pass are not
        // visited until the next one.
        int length = allTimerList.Count;
        for(int i = 0; i < length; ++i)
        {
            var item = allTimerList[i];
            if (item.isRemoved)
            {
                removeList.Add(item.name);
            }
            else
            {
                float deltaTime = nowTime - item.lastTime;
                if (deltaTime >= item.interval)
                {
                    // lastTime becomes the check time rather than lastTime plus interval, so
                    // lateness carries over. For example, with interval 1, a check at 1.2 means
                    // the next firing comes no earlier than 2.2.
                    item.lastTime = nowTime;
                    item.OnTimer(deltaTime);
                    //次数计算
                    if (item.count > 0)
                    {
                        // For example, count 3 fires three times. The third decrement reaches 0,
                        // flags the item and queues it for removal in this same pass.
                        if (--item.count <= 0)
                        {
                            item.isRemoved = true;
                            removeList.Add(item.name);
                        }
                    }
                }
            }
        }

        if (removeList.Count > 0)
        {
            for(int i = 0; i < removeList.Count; ++i)
            {
                InnerRemoveTimer(removeList[i]);
            }
            removeList.Clear();
        }
    }

    public static void AddTimer(string timerName, OnTimer cb, float interval)
    {
        AddCountTimer(timerName, cb, interval, -1);
    }

    public static bool AddCountTimer(string timerName, OnTimer cb, float interval, int count)
    {
        if (string.IsNullOrEmpty(timerName))
            return false;

        TimerItem item = InnerFindTimer(timerName);
        // A flagged item that is still registered is reused and reset. InnerAddTimer then skips it
        // because its name is already in the dictionary, so it stays in the list.
        if (item != null && !item.isRemoved)
            return false;

        if(item == null)
        {
            item = new TimerItem();
        }

        item.lastTime = Time.realtimeSinceStartup;
        item.name = timerName;
        item.interval = interval;
        item.count = count;
        item.elapsed = cb;
        
        item.isRemoved = false;

        InnerAddTimer(timerName, item);
        return true;
    }

    public static bool RemoveTimer(string timerName)
    {
        if (string.IsNullOrEmpty(timerName))
            return false;

        var item = InnerFindTimer(timerName);
        if (item == null)
            return false;

        item.isRemoved = true;
        return true;
    }

    public static bool FindTimer(string timerName)
    {
        if (string.IsNullOrEmpty(timerName))
            return false;

        var item = InnerFindTimer(timerName);
        return item != null && !item.isRemoved;
    }

    static TimerItem InnerFindTimer(string timerName)
    {
        if (allTimerDict.ContainsKey(timerName))
            return allTimerDict[timerName];
        else
            return null;
    }

    static void InnerAddTimer(string timerName, TimerItem item)
    {
        if (allTimerDict.ContainsKey(timerName))
            return;
        
        allTimerDict[timerName] = item;
        allTimerList.Add(item);
    }

    static void InnerRemoveTimer(string timerName)
    {
        var item = InnerFindTimer(timerName);
        // The isRemoved check keeps an item that was flagged and then re-added in the same pass.
        // It also makes duplicate queued names harmless, since the second lookup finds nothing.
        if (item == null || !item.isRemoved)
            return;
        allTimerList.Remove(item);
        allTimerDict.Remove(timerName);
    }

    public static void RemoveAllTimer()
    {
        var names = new List<string>(allTimerDict.Keys);
        foreach (var key in names)
            RemoveTimer(key);
        names.Clear();
    }
}
