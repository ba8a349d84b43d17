/*
 * Turns the enabled rows of the push table into notification records, each holding a localized
 * title, text and next fire time. Each call to InitLocalNotification rebuilds the whole list from
 * the table. DelInstance empties the list before the singleton goes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 本地推送：按推送表(TD_NotifPushData)中开启的行排定本地通知。
/// Timer是每天的触发时刻(时:分[:秒])，RepeatCD是重复间隔(秒，0不重复)。
/// 本平台没有系统通知，排定的通知只保存在列表中，不会显示。
/// </summary>
public class LocalNotificationMgr : SingletonMonoBehaviour<LocalNotificationMgr>
{
    #region 排定的通知
    private class LocalNotification
    {
        public int ID;
        public string Title;
        public string Text;
        public DateTime FireTime;
        public int RepeatCD;
    }

    /// <summary>
    /// Tried in order: "9:30:15" parses with seconds, while "9:30" falls back to the second format
    /// and means 09:30:00.
    /// </summary>
    private static readonly string[] _timerFormats = { @"h\:m\:s", @"h\:m" };

    private readonly List<LocalNotification> _scheduleList = new List<LocalNotification>();
    #endregion

    /// <summary>
    /// 取消已排定的通知，再按推送表重新排定
    /// </summary>
    public void InitLocalNotification()
    {
        // Clearing first makes a repeated call replace the list instead of adding duplicates.
        _scheduleList.Clear();
        foreach (TD_NotifPushData data in TD_NotifPushDataManage.Instance.List)
        {
            if (data.Enable != 0)
            {
                Schedule(data);
            }
        }
    }

    /// <summary>
    /// 排定一条通知：今天的触发时刻已过则排到明天；时刻写错的行记日志后跳过
    /// </summary>
    private void Schedule(TD_NotifPushData data)
    {
        TimeSpan timeOfDay;
        if (!TimeSpan.TryParseExact(data.Timer, _timerFormats, CultureInfo.InvariantCulture, out timeOfDay))
        {
            GameLog.Log(GameLog.GameLogType.Exception, "LocalNotificationMgr::Schedule() bad Timer id=" + data.ID + " Timer=" + data.Timer);
            return;
        }

        // Uses local time. Example: Timer 8:00 checked at 10:15 gives today 08:00, which has
        // passed, so the fire time becomes tomorrow 08:00; a time exactly equal to now also moves
        // a day.
        DateTime fireTime = DateTime.Today + timeOfDay;
        if (fireTime <= DateTime.Now)
        {
            fireTime = fireTime.AddDays(1);
        }

        LocalNotification notification = new LocalNotification();
        notification.ID = data.ID;
        // Text is resolved now, so it stays in the language that was active when it was scheduled.
        notification.Title = GameTools.ToLanguage(data.TitleID);
        notification.Text = GameTools.ToLanguage(data.TextID);
        notification.FireTime = fireTime;
        notification.RepeatCD = data.RepeatCD;
        _scheduleList.Add(notification);
        Debug.Log("LocalNotificationMgr Schedule id=" + notification.ID + " fireTime=" + fireTime.ToString("yyyy-MM-dd HH:mm:ss") + " repeat=" + notification.RepeatCD);
    }

    /// <summary>
    /// 取消所有排定的通知并销毁单例
    /// </summary>
    public override void DelInstance()
    {
        _scheduleList.Clear();
        base.DelInstance();
    }
}
