/*
 * Runs named countdown timers keyed by string. Each FixedUpdate walks every registered TimerItem,
 * which passes its seconds left to an update callback and fires its finish callback once the end
 * time passes. AddTimer and RefreshTimer put items into the shared static dictionary. RemoveTimer
 * and finished items only set IsRemove, and those entries are dropped at the end of the next
 * Notify pass. Notify is called only from FixedUpdate, so timers advance only while a Timer
 * component runs it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace NewTimer
{
    public class Timer: SingletonMonoBehaviour<Timer>
    {

        private static Dictionary<string, TimerItem> _allTimerDict = new Dictionary<string, TimerItem>();
        private static List<string> _removeList = new List<string>();

        public void Init()
        { }

        void FixedUpdate()
        {
            Notify();
        }

        private static void Notify()
        {
            // Iterating over a copy of the keys lets callbacks add or remove timers without
            // breaking the enumeration. The ContainsKey check skips names that a callback removed
            // outright during this pass, as RefreshTimer does.
            List<string> keys = new List<string>(_allTimerDict.Keys);
            foreach (var key in keys)
            {
                if (!_allTimerDict.ContainsKey(key))
                    continue;

                var timerItem = _allTimerDict[key];
                if (timerItem.IsRemove)
                {
                    _removeList.Add(timerItem.Name);
                }
                else
                {
                    timerItem.UpdateTimer();
                }
            }

            foreach (var name in _removeList)
            {
                TimerItem flaggedItem = null;
                // The flag is checked again because RefreshTimer may have replaced a flagged name
                // during the pass with a fresh, unflagged item, and that new item must survive.
                if (_allTimerDict.TryGetValue(name, out flaggedItem) && flaggedItem.IsRemove)
                    InnerRemoveTimer(name);
            }
            _removeList.Clear();
        }

        /// <summary>
        /// 添加计时器
        /// </summary>
        /// <param name="timerName">计时器名称</param>
        /// <param name="timeLengh">计时时长(秒)</param>
        /// <param name="timeUpdateEvent">计时更新回调，参数：距离结束时间(秒)</param>
        /// <param name="timerFinishEvent">计时结束回调</param>
        public static TimerItem AddTimer(string timerName, double timeLengh, Action<double> timeUpdateEvent, Action timerFinishEvent = null)
        {
            // Returns null for any name still in the dictionary, including one flagged by
            // RemoveTimer but not yet swept by Notify. RefreshTimer avoids this by removing the
            // old entry first.
            if (ContainsTimer(timerName))
            {
                Debug.LogError($"[Error]{typeof(Timer).Name}::AddTimer(). Timer Already exists. TimerName = {timerName}");
                return null;
            }
            var timerItem = new TimerItem(timerName, timeLengh, timeUpdateEvent, timerFinishEvent);
            _allTimerDict.Add(timerName, timerItem);
            return timerItem;
        }

        public static TimerItem RefreshTimer(string timerName, double timeLengh, Action<double> timeUpdateEvent, Action timerFinishEvent = null)
        {
            if(ContainsTimer(timerName))
            {
                // Removes the entry at once rather than flagging it, so the old item stops ticking
                // and its finish callback never runs.
                InnerRemoveTimer(timerName);
            }

            return AddTimer(timerName, timeLengh, timeUpdateEvent, timerFinishEvent);
        }

        public static bool ContainsTimer(string timerName)
        {
            return _allTimerDict.ContainsKey(timerName);
        }

        /// <summary>
        /// 移除计时器
        /// </summary>
        /// <param name="timerName">计时器名称</param>
        public static void RemoveTimer(string timerName)
        {
            TimerItem timerItem = null;
            // Only flags the item. It stays in the dictionary until the next Notify, so
            // ContainsTimer keeps returning true until then.
            if (_allTimerDict.TryGetValue(timerName, out timerItem))
                timerItem.IsRemove = true;
        }

        private static void InnerRemoveTimer(string timerName)
        {
            _allTimerDict.Remove(timerName);
        }

        public static void RemoveAllTimer()
        {
            var names = new List<string>(_allTimerDict.Keys);
            // Flags every timer without invoking any finish callback, and all of them are dropped
            // on the next Notify.
            foreach (var key in names)
                RemoveTimer(key);

            names.Clear();
        }

        public class TimerItem
        {
            private Action<double> _timeUpdateEvent;
            private Action _timerFinishEvent;

            public TimerItem(string timerName, double timeLengh, Action<double> timeUpdateEvent, Action timerFinishEvent)
            {
                Name = timerName;
                // Time.time is scaled game time. For example, an item created at 10 with length 5
                // gets EndTime 15, so TimeRemaining reads 3 at time 12 and 0 from 15 onward. A
                // length of zero or less finishes on the first update.
                EndTime = Time.time + timeLengh;
                _timeUpdateEvent = timeUpdateEvent;
                _timerFinishEvent = timerFinishEvent;
            }

            /// <summary>
            /// 计时器名称
            /// </summary>
            public string Name { get; private set; }

            /// <summary>
            /// 计时结束时间(Time.time)
            /// </summary>
            public double EndTime { get; private set; }

            /// <summary>
            /// 距离结束时间(秒)
            /// </summary>
            public double TimeRemaining
            {
                get
                {
                    double timeRemaining = EndTime - Time.time;
                    if (timeRemaining <= 0) return 0;
                    return timeRemaining;
                }
            }

            internal bool IsRemove { get; set; }

            public void UpdateTimer()
            {
                try
                {
                    if (IsRemove) return;

                    // The update callback runs before the finish check, so on the last tick it
                    // receives 0. The finish callback then fires once, and later calls return
                    // early on IsRemove.
                    if (_timeUpdateEvent != null)
                        _timeUpdateEvent(TimeRemaining);

                    IsRemove = TimeRemaining <= 0;

                    if(IsRemove && _timerFinishEvent != null)
                        _timerFinishEvent();
                }
                catch (System.Exception e)
                {
                    // Exceptions are logged, not rethrown, so one failing callback does not stop
                    // Notify from updating the other timers.
                    Debug.LogError(string.Format("[Error]{0}::OnIntervalEvent!  TimerName = {1}\n{2}", this.GetType(), Name, e.ToString()));
                }
            }
        }
    }
}
