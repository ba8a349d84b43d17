/*
 * Formats a mail's push time, given in Unix seconds, as local "year.month.day hour:minute".
 */
using System;
using UnityEngine;

public class Slot_Label_Mail_PushTime : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        long time = data.QueryLong(DisplayType.PushTime_L.ToName());
        DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        // The epoch DateTime has Kind Unspecified, which ToLocalTime treats as UTC.
        DateTime now = start.AddSeconds(time).ToLocalTime();
        // Only the minute is zero-padded, so minute 5 shows as "05" while month, day and hour stay
        // unpadded.
        Value = string.Format("{0}.{1}.{2} {3}:" + (now.Minute >= 10 ? "{4}" : "0{4}"), now.Year, now.Month, now.Day, now.Hour, now.Minute);
    }
}
