/*
 * Counts a value down through the shared Timer. Setting Value above zero re-registers a timer
 * under TimerName that calls Timering every Interval. Timering subtracts 1 and reports to the
 * optional tick callback; on reaching zero it removes the timer and runs the finish action.
 * Instances come only from the GetData overloads, and GetTimeStr formats what is left.
 */
using Summoner;
using UnityEngine;

public class TimeObject
{

    #region member
    float _time;

    /// <summary>
    /// Optional per-tick callback, passed the value Timer hands to Timering.
    /// </summary>
    System.Action<float> _timeringEvent;

    /// <summary>
    /// Optional action run once the count reaches zero.
    /// </summary>
    System.Action _action;
    #endregion

    #region property
    public float Interval
    {
        get;
        private set;
    }

    public string TimerName
    {
        get;
        private set;
    }

    public float Value
    {
        get
        {
            return _time;
        }
        set
        {
            _time = value;
            // Zero or negative values only store the number and leave any registered timer in
            // place; StopTimer is what removes it.
            if (_time > 0)
            {
                // The named timer is removed before being added again, so setting a new positive
                // Value restarts the countdown.
                Timer.RemoveTimer(TimerName);
                Timer.AddTimer(TimerName, Timering, Interval);
            }
        }
    }

    private TimeObject()
    { }

    #endregion

    public void StopTimer()
    {
        Value = -1;
        Timer.RemoveTimer(TimerName);
    }

    /// <summary>
    /// Shows the two largest units. 3725 gives 1 hour 2 min, and 90061 gives 1 day 1 hour (25 hours
    /// less 24). 75 gives 1 min 15 sec, and a value below 60 shows seconds only.
    /// </summary>
    public string GetTimeStr()
    {
        int day = (int)(_time / 86400);
        float hour = (int)(_time / 3600) - day * 24;
        float min = (int)((_time % 3600) / 60);
        float sec = (int)(_time % 60);
        if (day == 0 && hour == 0 && min == 0)
        {
            string format = "{0}" + LocalizationManager.GENERAL_BTN_SEC;
            return string.Format(format, sec);
        }
        else if (day == 0 && hour == 0 && min != 0)
        {
            string format = "{0}" + LocalizationManager.GENERAL_TIME_MIN + "{1}" + LocalizationManager.GENERAL_BTN_SEC;
            return string.Format(format, min, sec);
        }
        else if (day == 0 && hour != 0)
        {
            string format = "{0}" + LocalizationManager.GENERAL_TIME_HOUR + "{1}" + LocalizationManager.GENERAL_TIME_MIN;
            return string.Format(format, hour, min);
        }
        else
        {
            string format = "{0}" + LocalizationManager.GENERAL_TIME_DAY + "{1}" + LocalizationManager.GENERAL_TIME_HOUR;
            return string.Format(format, day, hour);
        }
    }

    void Timering(float deltaTime)
    {
        // Each tick subtracts one regardless of Interval, so Value counts ticks rather than time
        // units.
        _time--;
        if (_timeringEvent != null)
        {
            _timeringEvent(deltaTime);
        }

        if (_time <= 0)
        {
            Timer.RemoveTimer(TimerName);
            if (_action != null)
            {
                _action();
            }
        }
    }

    #region static
    /// <summary>
    /// Starts at 0 with interval 1, so nothing is registered until Value is set above zero.
    /// </summary>
    public static TimeObject GetData(string timerName, System.Action action = null, System.Action<float> timeringEvent = null)
    {
        return GetData(timerName, 0, 1, action, timeringEvent);
    }


    public static TimeObject GetData(string timerName, float interval, System.Action action = null, System.Action<float> timeringEvent = null)
    {
        return GetData(timerName, 0, interval, action, timeringEvent);
    }

    /// <summary>
    /// Value is set before the callbacks are stored, so a positive time registers the timer during
    /// construction.
    /// </summary>
    public static TimeObject GetData(string timerName, long time, float interval, System.Action action = null, System.Action<float> timeringEvent = null)
    {
        TimeObject entity = new TimeObject();
        entity.TimerName = timerName;
        entity.Interval = interval;
        entity.Value = time;
        entity._action = action;
        entity._timeringEvent = timeringEvent;
        return entity;

    }

    #endregion
}
