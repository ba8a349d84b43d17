/*
 * Pools copies of a template component under this transform and binds each copy to one element of
 * a data list through a caller callback. Copies are laid out in a grid of cellWidth by cellHeight
 * cells. A slot's column is index % MaxPerLine and its row is index / MaxPerLine, with rows going
 * downward, and Pivot shifts the whole grid horizontally. SetItemInfo fills the slots at once or,
 * when IsImmediately is false, one per frame in a coroutine. Copies beyond the data count are
 * destroyed during SetItemInfo itself on either path.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIItemCollection : MonoBehaviour
{
    [SerializeField]
    private MonoBehaviour _template;
    /// <summary>
    /// Zero or negative means no limit, so every slot stays on one row.
    /// </summary>
    public int maxPerLine;
    public PivotType Pivot;
    private List<MonoBehaviour> _itemList = new List<MonoBehaviour>();
    public bool IsImmediately = true;
    public float cellWidth = 200;
    public float cellHeight = 200;

    public MonoBehaviour this[int index]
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
    public void SetTemplate(MonoBehaviour template)
    {
        _template = template;
    }

    public delegate void UIListSetInfo(MonoBehaviour slotItem, object data, int index);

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
                // Passing false leaves placement to the callback; the coroutine path always places
                // slots.
                if (isResetPosition)
                {
                    ResetPosition(i, datas.Count);
                } 
            }
        }
        else
        {
            // The trim loop below runs during this call, not when the coroutine finishes.
            StartCoroutine("SetInfo", new KeyValuePair<IList, UIListSetInfo>(datas, setInfoEvent));
        }

        // Destroys from the end; with 6 copies and 4 items, index 5 and then index 4 are removed.
        while (_itemList.Count > datas.Count)
        {
            int num = _itemList.Count - 1;
            MonoBehaviour go = _itemList[num];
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

    /// <summary>
    /// Returns the T component of the new copy, or null when the copied object has none. The copy
    /// waits at local (10000, 10000, 10000) until ResetPosition places it.
    /// </summary>
    private T Create<T>(T template) where T : MonoBehaviour
    {
        GameObject go = GameObject.Instantiate(template.gameObject) as GameObject;
        T t = go.GetComponent<T>();
        if (t != null)
        {
            t.gameObject.SetActive(true);
            Transform trans = t.transform;
            trans.parent = this.transform;
            trans.localPosition = Vector3.one * 10000f;
            trans.localScale = Vector3.one;
        }
        return t;
    }

    int MaxPerLine
    {
        // int.MaxValue makes index % MaxPerLine equal the index and index / MaxPerLine zero, which
        // puts all slots in a single row.
        get { return maxPerLine > 0 ? maxPerLine : int.MaxValue; }
    }

    public float AllHeight
    {
        get
        {
            // The row count comes from GameTools.ToRowCount over the pooled copy count and
            // maxPerLine, and is then multiplied by cellHeight.
            int row = GameTools.ToRowCount(_itemList.Count, maxPerLine);
            float height = row * cellHeight;
            return height;
        }
    }

    /// <summary>
    /// 重置滑动列表位置
    /// </summary>
    public void ResetPosition()
    {
        // Uses the pool size as itemCount, so the Center and Right shifts follow the number of
        // copies.
        for (int i = 0; i < _itemList.Count; i++)
        {
            ResetPosition(i, _itemList.Count);
        }
    }

    /// <summary>
    /// Also reactivates the slot. Example with maxPerLine 3, 200 by 200 cells and the Normal pivot:
    /// index 4 lands in column 1, row 1, at local (200, -200, 0).
    /// </summary>
    private void ResetPosition(int index, int itemCount)
    {
        if (index < 0 || index >= _itemList.Count) return;
        MonoBehaviour t = _itemList[index] as MonoBehaviour;
        //排在第几个
        int x = index % MaxPerLine;
        //第几行
        int y = index / MaxPerLine;
        t.gameObject.SetActive(true);
        t.transform.localPosition = new Vector3(x * cellWidth - Get_X_Offset(itemCount), y * -cellHeight, 0);
    }

    private float Get_X_Offset(int itemCount)
    {
        // lineCount is the number of cells per row used for the shift: maxPerLine, or the item
        // count when rows are unlimited.
        int lineCount = maxPerLine <= 0 ? itemCount : maxPerLine;
        switch (Pivot)
        {
            case PivotType.Normal:
                return 0;
            case PivotType.Left:
                // With cellWidth 200 this returns -100, which moves every column 100 to the right:
                // 100, 300, 500.
                return -cellWidth + cellWidth / 2;
            case PivotType.Center:
                // With cellWidth 200 and 3 per line this gives (600 - 200) / 2 = 200, so the
                // columns sit at -200, 0 and 200, centered on the origin.
                return (cellWidth * lineCount - cellWidth) / 2;
            case PivotType.Right:
                // With cellWidth 200 and 3 per line this gives 600 - 100 = 500, so the columns sit
                // at -500, -300 and -100.
                return cellWidth * lineCount - cellWidth / 2;
        }
        return 0;
    }

    public enum PivotType
    {
        Normal, Left, Center, Right
    }
}
