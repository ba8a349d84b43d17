/*
 * Shows one day's donation log lines under a month.day heading and stacks them vertically by their
 * measured heights; AllHeight lets a parent list place the next day below.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class CardAllItemLogItem : MonoBehaviour
{
    [SerializeField]
    private UIItemCollection _contentRoot;
    [SerializeField]
    private UILabel _dayLabel;

    /// <summary>
    /// Running downward offset of the rows; AllHeight adds the day label's height to it.
    /// </summary>
    private float _height;

    public float AllHeight
    {
        get
        {
            return _height + _dayLabel.height;
        }
    }
    public void SetInfo(List<DonateCardLogData> dataList)
    {
        // The heading uses only the first entry's date, so dataList must be non-empty; for
        // example, the 5th of March shows as 3.5.
        _dayLabel.text = string.Format("{0}.{1}", dataList[0].DateTime.Month, dataList[0].DateTime.Day);
        _contentRoot.SetItemInfo(dataList, delegate(MonoBehaviour slot, object data, int index)
        {
            LogContentLabelItem item = slot.GetComponent<LogContentLabelItem>();
            DonateCardLogData dataTemp = data as DonateCardLogData;
            item.SetInfo(dataTemp);
            // Rows 40 and 60 high with cellHeight 10 land at y 0 and -50 and leave _height at 120.
            item.transform.localPosition= new Vector3(0, -_height, 0);
            _height += item.AllHeight + _contentRoot.cellHeight;
        }, false);
    }


}
