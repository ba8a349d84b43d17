/*
 * Keeps a pool of copies of a template GameObject under this transform and binds one copy to each
 * element of a data list through a caller callback. SetItemInfo fills the slots either in one pass
 * or, when IsImmediately is false, in a coroutine that yields between batches. Both paths then
 * destroy surplus copies and run the finish action. An empty list only shrinks the existing copies
 * to zero scale. The collection never positions slots; that is left to the callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ItemCollection : MonoBehaviour
{
    [SerializeField]
    private GameObject _template;
    private List<GameObject> _itemList = new List<GameObject>();
    /// <summary>
    /// When false, SetItemInfo spreads the work over frames through the SetInfo coroutine.
    /// </summary>
    public bool IsImmediately = true;
    /// <summary>
    /// Batch size for the coroutine path; values below 1 are raised to 1 when the coroutine starts.
    /// </summary>
    public int MiniCreatedCount = 1;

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

    public void SetItemInfo(IList datas, UIListSetInfo setInfoEvent, System.Action finishEvent = null)
    {
        if (null == _template)
        {
            Debug.LogError("[Error]{0}::SetItemInfo. Template is not setting!");
            return;
        }

        // With empty input the copies stay alive but scaled to zero, so the next fill reuses them;
        // any fill still running is stopped.
        if (datas == null || datas.Count <= 0)
        {
            StopCoroutine("SetInfo");
            HideAll();
            return;
        }

        // StopCoroutine with a string only stops coroutines started with the same string, which is
        // why SetInfo is started by name below.
        StopCoroutine("SetInfo");
        if (IsImmediately)
        {
            for (int i = 0, iMax = datas.Count; i < iMax; ++i)
            {
                if (i >= _itemList.Count)
                {
                    _itemList.Add(Create(_template));
                }
                // The scale is restored because HideAll may have zeroed it during an earlier empty
                // fill.
                _itemList[i].transform.localScale = Vector3.one;
                setInfoEvent(_itemList[i], datas[i], i);
            }
            HideOther(datas.Count);
            GameTools.Execution(finishEvent);
        }
        else
        {
            StartCoroutine("SetInfo", new Data() { list = datas, setEvent = setInfoEvent, finishEvent = finishEvent });
        }
    }

    void HideOther(int retainCount)
    {
        // Destroys from the end so indexes below retainCount stay valid; with 5 copies and
        // retainCount 3, index 4 and then index 3 are removed.
        while (_itemList.Count > retainCount)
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

    struct Data
    {
        public IList list;
        public UIListSetInfo setEvent;
        public System.Action finishEvent;
    }

    IEnumerator SetInfo(Data data)
    {
        if (MiniCreatedCount <= 0)
        {
            MiniCreatedCount = 1;
        }
        IList datas = data.list;
        UIListSetInfo setInfoEvent = data.setEvent;
        for (int i = 0, iMax = datas.Count; i < iMax; ++i)
        {
            if (i >= _itemList.Count)
            {
                _itemList.Add(Create(_template));
            }
            _itemList[i].transform.localScale = Vector3.one;
            setInfoEvent(_itemList[i], datas[i], i);
            // Yields after item 0 and then after every MiniCreatedCount-th item; with
            // MiniCreatedCount 3, the pauses follow items 0, 3 and 6.
            if (i % MiniCreatedCount == 0)
            {
                yield return 0;
            }
        }
        // Trimming and the finish action run one frame after the last item, inside the coroutine.
        yield return 0;
        HideOther(datas.Count);
        GameTools.Execution(data.finishEvent);
        yield return 0;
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
            // New copies start far away, at local y 10000, until the callback moves them.
            trans.localPosition = Vector3.up * 10000f;
            trans.localScale = Vector3.one;
        }
        return go;
    }
}
