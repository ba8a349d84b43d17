/*
 * Base component for a battle unit's visual object. It owns an EffectManage for spawned effects
 * and a TActionListManage that it updates every frame, and it takes pooled objects from ObjCache
 * and returns them. SetUnitData stores the unit id and the cache key that DisplayManage later uses
 * to hand the object back.
 */
using UnityEngine;
using TAction;

public class Display : MonoBehaviour
{
    public int ID;

    public string CacheKey = string.Empty;

    protected EffectManage EManage;

    protected TActionListManage ActionManage;

    void Awake()
    {
        EManage = new EffectManage();
        // The action list is named after this GameObject and is initialised before the first
        // Update drives it.
        ActionManage = new TActionListManage(gameObject.name);
        ActionManage.Initialize();
    }
    void Update()
    {
        ActionManage.Update();
    }

    void OnDestroy()
    {
        // Returns each effect still held by this display to the cache when the object is
        // destroyed.
        if (EManage != null)
        {
            EManage.Clear();
        }
    }

    /// <summary>
    /// CacheKey is the ObjCache key this object came from; DisplayManage.DelDisplay passes it to
    /// DelCacheObj.
    /// </summary>
    public virtual void SetUnitData(int id, string cacheKey)
    {
        ID = id;
        CacheKey = cacheKey;
    }

    /// <summary>
    /// Ensures a pool of cacheSize instances for path + prefab, takes one, places it and restarts
    /// its particles. Returns null for an empty prefab name or when ObjCache yields nothing.
    /// </summary>
    public GameObject AddCacheObj(string path, string prefab, Vector3 pos, Vector3 scale, Quaternion rotation, int cacheSize = 1)
    {
        GameObject tempObj = null;
        if (!string.IsNullOrEmpty(prefab))
        {
            string prefabPath = path + prefab;
            SingletonMonoBehaviour<ObjCache>.Instance.AddObjCache(path, prefab, cacheSize);
            tempObj = SingletonMonoBehaviour<ObjCache>.Instance.GetObjCache(prefabPath);
            if (tempObj != null)
            {
                tempObj.transform.position = pos;
                tempObj.transform.localScale = scale;
                tempObj.transform.localRotation = rotation;
                SetParticleSystem(true, tempObj);
            }
            else
            {
                GameLog.Log(GameLog.GameLogType.AI, "BattleManagerDisplay AddCacheObj() prefabPath=" + prefabPath + " null");
            }
        }
        return tempObj;
    }

    /// <summary>
    /// 启动或停止粒子系统
    /// </summary>
    /// <param name="start">是否启动粒子</param>
    /// <param name="obj">添加粒子的对象</param>
    private void SetParticleSystem(bool start, GameObject obj)
    {
        if (obj != null)
        {
            ParticleSystem[] ps = obj.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0, imax = ps.Length; i < imax; i++)
            {
                ParticleSystem tempPs = ps[i];
                if (tempPs != null)
                {
                    // playOnAwake is turned off so a reused object plays only when told to; Clear
                    // before Play drops particles left from its previous use.
                    tempPs.playOnAwake = false;
                    if (start)
                    {
                        tempPs.Clear();
                        tempPs.Play();
                    }
                    else
                    {
                        tempPs.Stop();
                    }
                    // Emission is switched back on whether starting or stopping.
                    var em = tempPs.emission;
                    em.enabled = true;
                }
            }
            // Trails are cleared so a reused object does not draw a streak from its old position.
            TrailRenderer[] trs = obj.GetComponentsInChildren<TrailRenderer>();
            for (int i = 0, imax = trs.Length; i < imax; i++)
            {
                TrailRenderer tempTr = trs[i];
                tempTr.Clear();
            }
        }
    }

    public void DelCacheObj(string key, GameObject obj)
    {
        if (obj != null)
        {
            // Particles are stopped before the object goes back to the pool.
            SetParticleSystem(false, obj);
            SingletonMonoBehaviour<ObjCache>.Instance.DelObjCache(key, obj);
        }
    }


}
