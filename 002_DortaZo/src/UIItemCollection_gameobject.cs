/*
 * Does the same grid pooling as UIItemCollection but takes a bare GameObject template. Copies are
 * instantiated under this transform, bound to list elements through a callback and placed in
 * cellWidth by cellHeight cells. A slot's column is index % MaxPerLine and its row is index /
 * MaxPerLine going downward, and Pivot adds a horizontal shift. Placement is gated twice: by the
 * isResetPosition argument of SetItemInfo and by the IsResetPosition field. The field blocks every
 * placement, including the coroutine path and the context-menu command. The achievement board uses
 * this class both for its rows and for each row's reward grid.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIItemCollection_GameObject : MonoBehaviour
{
    [SerializeField]
    private GameObject _template;
    public int maxPerLine;
    public PivotType Pivot;
    private List<GameObject> _itemList = new List<GameObject>();
    public bool IsImmediately = true;
    /// <summary>
    /// When false, ResetPosition(int, int) returns at once, so slots stay where Create or the
    /// callback left them.
    /// </summary>
    public bool IsResetPosition = true;
    public float cellWidth = 200;
    public float cellHeight = 200;

    public GameObject this[int index]
    {
        get
        {
            if (index < 0 || index >= Count)
            {
                return null;
            }
            return _itemList[index];
        }
    }

    /// <summary>
    /// 滚动列表中有多少条数据
    /// </summary>
    public int Count
    {
        get
        {
            return _itemList.Count;
        }
    }

    /// <summary>
    /// 设置模板
    /// </summary>
    public void SetTemplate(GameObject template)
    {
        _template = template;
    }

    public delegate void UIListSetInfo(GameObject slotItem, object data, int index);

    public void SetItemInfo(IList datas, UIListSetInfo setInfoEvent, bool isResetPosition = true)
    {
        if (null == _template)
        {
            Debug.LogError("[Error]{0}::SetItemInfo. Template is not setting!");
            return;
        }

        if (datas == null || datas.Count <= 0)
        {
            StopCoroutine("SetInfo");
            // Only scales the copies to zero. They stay in the pool and active, and the next
            // non-empty fill restores their scale.
            HideAll();
            return;
        }

        StopCoroutine("SetInfo");
        if (IsImmediately)
        {
            for (int i = 0, iMax = datas.Count; i < iMax; ++i)
            {
                if (i >= _itemList.Count)
                {
                    _itemList.Add(Create(_template));
                }
                _itemList[i].transform.localScale = Vector3.one;
                setInfoEvent(_itemList[i], datas[i], i);
                // Both this argument and the IsResetPosition field must be true for a slot to be
                // placed.
                if (isResetPosition)
                {
                    ResetPosition(i, datas.Count);
                }
            }
        }
        else
        {
            // The coroutine binds one item per frame, but the trim loop below still runs during
            // this call.
            StartCoroutine("SetInfo", new KeyValuePair<IList, UIListSetInfo>(datas, setInfoEvent));
        }

        // Destroys from the end so lower indexes stay valid; with 6 copies and 4 items, index 5
        // and then index 4 are removed.
        while (_itemList.Count > datas.Count)
        {
            int num = _itemList.Count - 1;
            GameObject go = _itemList[num];
            if (null != go)
            {
                Destroy(go.gameObject);
            }
            _itemList.RemoveAt(num);
        }
    }

    IEnumerator SetInfo(KeyValuePair<IList, UIListSetInfo> data)
    {
        IList datas = data.Key;
        UIListSetInfo setInfoEvent = data.Value;
        for (int i = 0, iMax = datas.Count; i < iMax; ++i)
        {
            if (i >= _itemList.Count)
            {
                _itemList.Add(Create(_template));
            }
            _itemList[i].transform.localScale = Vector3.one;
            setInfoEvent(_itemList[i], datas[i], i);
            ResetPosition(i, datas.Count);
            yield return 0;
        }
    }

    private void HideAll()
    {
        for (int i = 0; i < _itemList.Count; ++i)
        {
            _itemList[i].transform.localScale = Vector3.zero;
        }
    }

    private GameObject Create(GameObject template)
    {
        GameObject go = GameObject.Instantiate(template) as GameObject;
        if (go != null)
        {
            go.SetActive(true);
            Transform trans = go.transform;
            trans.parent = this.transform;
            // The new copy waits at local (10000, 10000, 10000) until ResetPosition, or the
            // callback, moves it.
            trans.localPosition = Vector3.one * 10000f;
            trans.localScale = Vector3.one;
        }
        return go;
    }

    public int MaxPerLine
    {
        // Zero or negative maxPerLine yields int.MaxValue, so every slot lands on row 0.
        get { return maxPerLine > 0 ? maxPerLine : int.MaxValue; }
    }

    public float AllHeight
    {
        get
        {
            // Row count from GameTools.ToRowCount over the pooled copies and maxPerLine,
            // multiplied by cellHeight.
            int row = GameTools.ToRowCount(_itemList.Count, maxPerLine);
            float height = row * cellHeight;
            return height;
        }
    }

    /// <summary>
    /// 重置滑动列表位置
    /// </summary>
    [ContextMenu("ResetPosition")]
    public void ResetPosition()
    {
        // Listed in the inspector's context menu. It re-places every pooled copy using the pool
        // size as itemCount.
        for (int i = 0; i < _itemList.Count; i++)
        {
            ResetPosition(i, _itemList.Count);
        }
    }

    private void ResetPosition(int index, int itemCount)
    {
        if (!IsResetPosition)
        {
            return;
        }
        if (index < 0 || index >= _itemList.Count) return;
        GameObject t = _itemList[index] as GameObject;
        //排在第几个
        int x = index % MaxPerLine;
        //第几行
        int y = index / MaxPerLine;
        t.SetActive(true);
        // Example with maxPerLine 4, cellWidth 100, cellHeight 80 and the Center pivot: the shift
        // is (400 - 100) / 2 = 150, so index 5 (column 1, row 1) lands at (-50, -80, 0).
        t.transform.localPosition = new Vector3(x * cellWidth - Get_X_Offset(itemCount), y * -cellHeight, 0);
    }

    private float Get_X_Offset(int itemCount)
    {
        // When rows are unlimited, the item count passed in becomes the row length for the Center
        // and Right shifts.
        int lineCount = maxPerLine <= 0 ? itemCount : maxPerLine;
        switch (Pivot)
        {
            case PivotType.Normal:
                return 0;
            case PivotType.Left:
                return -cellWidth + cellWidth / 2;
            case PivotType.Center:
                return (cellWidth * lineCount - cellWidth) / 2;
            case PivotType.Right:
                return cellWidth * lineCount - cellWidth / 2;
        }
        return 0;
    }

    public enum PivotType
    {
        Normal, Left, Center, Right
    }
}
