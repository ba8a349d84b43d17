/*
 * A plain C# helper, not a component, that pools copies of a template component under a parent
 * transform and lays them out in a grid. SetInfo resizes the pool to the data count through Init,
 * creating or destroying copies at the end. It then calls the caller's callback for each copy and
 * places that copy. An empty list hides every copy instead of destroying it. The offset field
 * moves every slot forward by that many cells, so the first item can start mid-row.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIList<T, D> where T : MonoBehaviour
{
    private T _template;
    private Transform _parent;
    private int maxPerLine;
    public int offset;
    private List<T> _itemList = new List<T>();
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    public UIList(T template)
    {
        // The parent defaults to the template's own parent, so copies become its siblings.
        SetTemplateAndParent(template, template.transform.parent);
    }

    public UIList(T template, Transform parent)
    {
        SetTemplateAndParent(template, parent);
    }

    public UIList(T templatel, int maxPerLine, float cellWidth, float cellHeight, int offset = 0)
    {
        SetArrangeInfo(maxPerLine, cellWidth, cellHeight, offset);
        SetTemplateAndParent(templatel, templatel.transform.parent);
    }

    public UIList(T templatel, Transform parent, int maxPerLine, float cellWidth, float cellHeight, int offset = 0)
    {
        SetArrangeInfo(maxPerLine, cellWidth, cellHeight, offset);
        SetTemplateAndParent(templatel, parent);
    }

    public void SetTemplateAndParent(T template, Transform parent)
    {
        _template = template;
        _parent = parent;
    }

    public int Count
    {
        get
        {
            return _itemList.Count;
        }
    }

    public T this[int index]
    {
        get
        {
            T t = default(T);
            // An out-of-range index is caught and logged with the index and stack trace, and
            // default(T), which is null for a component, is returned instead of throwing.
            try
            {
                t = _itemList[index];
            }
            catch (System.Exception e)
            {
                if (e != null)
                {
                    string str = "[Error]UIList<{0}>::this[{1}]\nIndexOutOfRangeException--\n{2}--\n{3}";
                    Debug.LogError(string.Format(str, typeof(T).Name, index, e.Message, e.StackTrace));
                }
            }
            return t;
        }
    }

    /// <summary>
    /// 清空滚动列表
    /// </summary>
    public void Clear()
    {
        // Destroys every copy, unlike SetInfo with an empty list, which only hides them.
        Init(0);
    }

    /// <summary>
    /// Brings the pool to exactly count copies. Growing appends new copies; shrinking destroys from
    /// the end, so 5 copies with count 2 lose indexes 4, 3 and 2.
    /// </summary>
    private void Init(int count)
    {
        int itemCount = _itemList.Count;
        if (count == itemCount)
        {
            return;
        }
        else if (count > itemCount)
        {
            for (int i = itemCount; i < count; i++)
            {
                _itemList.Add(Create());
            }
        }
        else
        {
            for (int i = itemCount - 1; i >= count; i--)
            {
                T t = _itemList[i];
                GameObject.Destroy(t.gameObject);
                _itemList.RemoveAt(i);
            }
        }
    }

    private T Create()
    {
        GameObject go = GameObject.Instantiate(_template.gameObject) as GameObject;
        T t = go.GetComponent<T>();
        if (t != null)
        {
            t.gameObject.SetActive(true);
            Transform trans = t.transform;
            trans.parent = _parent;
            // Copies start at local (10000, 10000, 10000) and are moved only by ResetPosition.
            trans.localPosition = Vector3.one * 10000f;
            trans.localScale = Vector3.one;
        }
        return t;
    }

    int MaxPerLine
    {
        // Zero or negative maxPerLine yields int.MaxValue, which keeps every slot on one row.
        get { return maxPerLine > 0 ? maxPerLine : int.MaxValue; }
    }

    public void SetArrangeInfo(int maxPerLine, float cellWidth, float cellHeight, int offset)
    {
        this.maxPerLine = maxPerLine;
        this.cellWidth = cellWidth;
        this.cellHeight = cellHeight;
        this.offset = offset;
    }

    public void ResetPosition(int maxPerLine, float cellWidth, float cellHeight)
    {
        // This public relayout also resets offset to 0.
        SetArrangeInfo(maxPerLine, cellWidth, cellHeight, 0);
        ResetPosition();
    }

    /// <summary>
    /// 重置滑动列表位置
    /// </summary>
    private void ResetPosition()
    {
        for (int i = 0; i < _itemList.Count; i++)
        {
            ResetPosition(i);
        }
    }

    private void ResetPosition(int index)
    {
        if (index < 0 || index >= _itemList.Count) return;
        MonoBehaviour t = _itemList[index] as MonoBehaviour;
        //排在第几个
        int x = (index + offset) % MaxPerLine;
        //第几行
        int y = (index + offset) / MaxPerLine;
        t.gameObject.SetActive(true);
        t.transform.localPosition = new Vector3(x * cellWidth, y * -cellHeight, 0);
    }

    public delegate void UIListSetInfo(T slotItem, D data, int index);

    public void SetInfo(List<D> datas, UIListSetInfo setInfoEvent)
    {
        if (datas == null || datas.Count <= 0)
        {
            // Empty or null data leaves the pool size unchanged and deactivates each copy, moving
            // it out to 10000. The next SetInfo reactivates the copies through ResetPosition.
            HideAll();
            return;
        }

        int datasCount = datas.Count;
        // Init must run before the loop, because the callback reads slots through the indexer,
        // which returns null for copies that do not exist yet.
        Init(datasCount);
        for (int i = 0; i < datasCount; ++i)
        {
            setInfoEvent(this[i], datas[i], i);
            ResetPosition(i);
        }
    }

    private void HideAll()
    {
        for (int i = 0; i < Count; ++i)
        {
            T slot = this[i];
            slot.gameObject.SetActive(false);
            slot = this[i];
            slot.transform.localPosition = Vector3.one * 10000f;
        }
    }
}
