/*
 * Keeps idle instances for each Resources path, where the key is the path plus the prefab name.
 * AddObjCache loads the prefab, registers a pool and fills it up to its size. GetObjCache pops an
 * idle object or makes a new one, and DelObjCache returns an object to its pool or destroys it
 * when the pool is full.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池：按"路径+预设名"缓存实例化的对象，取出时激活，放回时隐藏并挂到池下
/// </summary>
public class ObjCache : SingletonMonoBehaviour<ObjCache>
{
    /// <summary>
    /// 一个预设的缓存：最多保留Size个空闲对象
    /// </summary>
    private class CachePool
    {
        public GameObject Prefab;
        /// <summary>
        /// Largest number of idle objects kept; only AddObjCache raises it.
        /// </summary>
        public int Size;
        public List<GameObject> FreeObjs = new List<GameObject>();
    }

    private readonly Dictionary<string, CachePool> _poolMap = new Dictionary<string, CachePool>();

    /// <summary>
    /// 注册缓存并预先创建cacheSize个对象；已注册时只在cacheSize更大时补足
    /// </summary>
    public void AddObjCache(string path, string prefabName, int cacheSize)
    {
        // Example: path "A/" and name "B" give key "A/B", which is both the load path and the key
        // later callers pass.
        string key = path + prefabName;
        CachePool pool;
        if (!_poolMap.TryGetValue(key, out pool))
        {
            GameObject prefab = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<GameObject>(key, prefabName);
            if (null == prefab)
            {
                // A failed load registers nothing, so GetObjCache with this key returns null.
                return;
            }
            pool = new CachePool();
            pool.Prefab = prefab;
            _poolMap.Add(key, pool);
        }
        // Example: a pool of size 3 registered again with 5 creates two more idle objects;
        // registered with 2 it creates none.
        while (pool.Size < cacheSize)
        {
            pool.Size++;
            GameObject obj = CreateObj(pool);
            PutBack(pool, obj);
        }
    }

    /// <summary>
    /// 取出一个对象，池空时新建；未注册返回null
    /// </summary>
    public GameObject GetObjCache(string key)
    {
        CachePool pool;
        if (!_poolMap.TryGetValue(key, out pool))
        {
            GameLog.LogError(GameLog.GameLogType.Battle, "[Error]ObjCache::GetObjCache. Cache is not exist! key = " + key);
            return null;
        }
        GameObject obj = null;
        // Pooled objects destroyed elsewhere (with a parent they were moved under) are skipped.
        while (null == obj && pool.FreeObjs.Count > 0)
        {
            obj = pool.FreeObjs[pool.FreeObjs.Count - 1];
            pool.FreeObjs.RemoveAt(pool.FreeObjs.Count - 1);
        }
        if (null == obj)
        {
            // Objects made here are beyond Size, so returning them to a full pool destroys them.
            obj = CreateObj(pool);
        }
        obj.SetActive(true);
        return obj;
    }

    /// <summary>
    /// 放回对象；池满或未注册时销毁
    /// </summary>
    public void DelObjCache(string key, GameObject obj)
    {
        CachePool pool;
        // Example: with Size 3 and 3 idle objects, the returned object is destroyed.
        if (_poolMap.TryGetValue(key, out pool) && pool.FreeObjs.Count < pool.Size)
        {
            PutBack(pool, obj);
        }
        else
        {
            Destroy(obj);
        }
    }

    /// <summary>
    /// 销毁所有空闲对象并清空缓存
    /// </summary>
    public void ClearAllObjCacheData()
    {
        foreach (CachePool pool in _poolMap.Values)
        {
            for (int i = 0; i < pool.FreeObjs.Count; i++)
            {
                if (null != pool.FreeObjs[i])
                {
                    Destroy(pool.FreeObjs[i]);
                }
            }
        }
        // Objects still handed out are not destroyed here; returning them later finds no pool, so
        // they are destroyed then.
        _poolMap.Clear();
    }

    private GameObject CreateObj(CachePool pool)
    {
        GameObject obj = Instantiate(pool.Prefab) as GameObject;
        // Keeps the prefab name instead of the name with the clone suffix that Unity adds.
        obj.name = pool.Prefab.name;
        return obj;
    }

    private void PutBack(CachePool pool, GameObject obj)
    {
        obj.SetActive(false);
        obj.transform.parent = transform;
        pool.FreeObjs.Add(obj);
    }
}
