/*
 * Registry of live Display components keyed by their ID. It is used to look up a unit's display
 * and to release it to the object cache or destroy it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DisplayManage : Singleton<DisplayManage>
{
    private Dictionary<int, Display> DisplayDictionary = new Dictionary<int, Display>();

    public bool AddDisplay(Display dis)
    {
        bool added = false;
        // Null displays and duplicate IDs are rejected with false, so the first registration for
        // an ID stays.
        if (dis != null && !DisplayDictionary.ContainsKey(dis.ID))
        {
            DisplayDictionary.Add(dis.ID, dis);
            added = true;
        }
        return added;
    }

    public Display GetDisplay(int id)
    {
        Display dis = null;
        DisplayDictionary.TryGetValue(id, out dis);
        return dis;
    }

    public void DelDisplay(int id)
    {
        Display dis = null;
        DisplayDictionary.TryGetValue(id, out dis);
        // The object is returned under its CacheKey before the entry is removed; an unknown id is
        // a no-op.
        if (dis != null && dis.gameObject != null)
        {
            dis.DelCacheObj(dis.CacheKey, dis.gameObject);
        }
        DisplayDictionary.Remove(id);
    }

    public void Clear()
    {
        KeyValuePair<int, Display> obj;
        for (Dictionary<int, Display>.Enumerator it = DisplayDictionary.GetEnumerator(); it.MoveNext(); )
        {
            obj = it.Current;
            // Only displays without a cache key are destroyed here; pooled ones are left as they
            // are, and the registry is emptied either way.
            if (obj.Value != null && obj.Value.gameObject != null && string.IsNullOrEmpty(obj.Value.CacheKey))
            {
                GameObject.Destroy(obj.Value.gameObject);
            }
        }
        DisplayDictionary.Clear();
    }
}
