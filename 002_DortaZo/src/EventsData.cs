/*
 * Holds one battle event with its timer and pooled object. TDEventsData loads the event's table
 * row on first access and keeps it; it returns null while EventsID is 0, and retries the lookup
 * while the row is missing.
 */
using UnityEngine;

public class EventsData
{
    public int ID;

    public int EventsID;

    public float Timer;

    private TD_EventsData _mTDEventsData;
    public TD_EventsData TDEventsData
    {
        get
        {
            if (EventsID != 0 && _mTDEventsData == null)
            {
                _mTDEventsData = TD_EventsDataManage.Instance.GetTD_EventsData(EventsID);
            }
            return _mTDEventsData;
        }
    }

    public float[] OldSize;

    public GameObject Obj;
}
