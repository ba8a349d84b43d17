/*
 * Spawns pooled battle effects and tracks them until they are released. ShowEffect assigns an id
 * and AddEffect takes an instance from ObjCache under Prefab/Effect/Battle/, places it, aims any
 * lightning bolt at the target and scales its particles by the mean of the scale vector. The
 * original particle sizes are saved in EffectData.OldSize and restored by DelEffect or Clear
 * before the object returns to the pool, so repeated use does not compound the scaling.
 * IsEffectStop lets callers poll when an effect has finished.
 */
using UnityEngine;
using System.Collections.Generic;
using DigitalRuby.LightningBolt;

public class EffectManage
{
    private const string EffectPath = "Prefab/Effect/Battle/";

    /// <summary>
    /// Static, so ids are unique across all EffectManage instances, not just within one display.
    /// </summary>
    private static int EffectID = 0;

    /// <summary>
    /// Pool size requested for each effect prefab.
    /// </summary>
    private int CacheSize = 2;

    private Dictionary<int, EffectData> EffectDataDictionary = new Dictionary<int, EffectData>();

    public EffectData ShowEffect(string name, Vector3 pos, Quaternion rotion, Vector3 scale, int layer, string sound, Transform parent, Transform target = null)
    {
        EffectData eData = new EffectData();
        eData.ID = EffectID++;
        eData.Name = name;
        eData.Pos = pos;
        eData.Rotion = rotion;
        eData.Scale = scale;
        eData.Layer = layer;
        eData.Sound = sound;
        eData.ParentTransform = parent;
        eData.TargetTransform = target;
        // The data is returned even when the cache yields no object; its Obj is then null and it
        // is not tracked.
        AddEffect(eData);
        return eData;
    }

    private GameObject AddEffect(EffectData eData)
    {
        GameObject tempObj = null;
        if (eData != null)
        {
            string prefabPath = EffectPath + eData.Name;
            SingletonMonoBehaviour<ObjCache>.Instance.AddObjCache(EffectPath, eData.Name, CacheSize);
            eData.Obj = SingletonMonoBehaviour<ObjCache>.Instance.GetObjCache(prefabPath);
            if (eData.Obj != null)
            {
                // With a parent, the effect sits at the parent's origin and Pos is ignored;
                // otherwise Pos is a world position.
                if (eData.ParentTransform != null)
                {
                    eData.Obj.transform.parent = eData.ParentTransform;
                    eData.Obj.transform.localPosition = Vector3.zero;
                }
                else
                {
                    eData.Obj.transform.position = eData.Pos;
                }
                if (eData.TargetTransform != null)
                {
                    LightningBolt lBlot = eData.Obj.GetComponentInChildren<LightningBolt>();
                    if (lBlot != null)
                    {
                        lBlot.target = eData.TargetTransform;
                    }
                    // When a target is given and the prefab has a LightningBoltScript,
                    // ParentTransform must be set, since its GameObject is used as the start
                    // point.
                    LightningBoltScript lblotScript = eData.Obj.GetComponentInChildren<LightningBoltScript>();
                    if (lblotScript != null)
                    {
                        lblotScript.StartObject = eData.ParentTransform.gameObject;
                        lblotScript.EndObject = eData.TargetTransform.gameObject;
                    }
                }
                eData.Obj.transform.localScale = eData.Scale;
                eData.Obj.transform.localRotation = eData.Rotion;
                // Particles scale by the average of the three scale components: scale (1, 2, 3)
                // gives 2, so a start size of 0.5 becomes 1.
                SetParticleSystem(true, eData.Obj, (eData.Scale.x + eData.Scale.y + eData.Scale.z) / 3f, ref eData.OldSize);

                EffectDataDictionary.Add(eData.ID, eData);
                tempObj = eData.Obj;
            }
            else
            {
                GameLog.Log(GameLog.GameLogType.AI, "EffectManage AddEffect() name=" + eData.Name + " null");
            }
        }
        return tempObj;
    }

    /// <summary>
    /// 启动或停止粒子系统
    /// </summary>
    /// <param name="start">是否启动粒子</param>
    /// <param name="obj">添加粒子的对象</param>
    /// <param name="scale">粒子的缩放值</param>
    /// <param name="oldSize">原始的粒子大小</param>
    private void SetParticleSystem(bool start, GameObject obj, float scale, ref float[] oldSize)
    {
        if (obj != null)
        {
            ParticleSystem[] ps = obj.GetComponentsInChildren<ParticleSystem>();
            int max = ps.Length;
            // The size array is allocated on first use with one slot per particle system found
            // then; later calls reuse it by index.
            if (oldSize == null)
            {
                oldSize = new float[max];
            }
            for (int i = 0; i < max; i++)
            {
                ParticleSystem tempPs = ps[i];
                if (tempPs != null)
                {
                    tempPs.playOnAwake = false;
                    if (start)
                    {
                        // Saving the size before scaling lets the stop branch restore the prefab's
                        // value; without it, each reuse would multiply the size again.
                        oldSize[i] = tempPs.startSize;
                        tempPs.startSize = scale * tempPs.startSize;
                        tempPs.Clear();
                        tempPs.Play();
                    }
                    else
                    {
                        tempPs.startSize = oldSize[i];
                        tempPs.Stop();
                    }
                    var em = tempPs.emission;
                    em.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// 判断播放效果是否结束
    /// </summary>
    public bool IsEffectStop(EffectData eData)
    {
        bool isStopped = true;
        // An effect with no object counts as stopped. Inactive particle systems are ignored, and
        // the first playing one ends the scan.
        if (eData.Obj != null)
        {
            ParticleSystem[] ps = eData.Obj.GetComponentsInChildren<ParticleSystem>();
            ParticleSystem tempPs;
            for (int i = 0, imax = ps.Length; i < imax; i++)
            {
                tempPs = ps[i];
                if (tempPs != null)
                {
                    if (tempPs.gameObject.activeSelf)
                    {
                        if (tempPs.isPlaying)
                        {
                            isStopped = false;
                            break;
                        }
                    }
                }
            }
        }
        return isStopped;
    }

    /// <summary>
    /// Acts only when Obj is set: it stops the particles, restores their sizes, returns the object
    /// to the pool and forgets the id.
    /// </summary>
    public void DelEffect(EffectData eData)
    {
        if (eData.Obj != null)
        {
            SetParticleSystem(false, eData.Obj, (eData.Scale.x + eData.Scale.y + eData.Scale.z) / 3f, ref eData.OldSize);
            SingletonMonoBehaviour<ObjCache>.Instance.DelObjCache(EffectPath + eData.Name, eData.Obj);
            EffectDataDictionary.Remove(eData.ID);
        }
    }

    public void DelEffect(int id)
    {
        EffectData eData = null;
        // Unknown ids are ignored.
        if (EffectDataDictionary.TryGetValue(id, out eData))
        {
            DelEffect(eData);
        }
    }

    public void Clear()
    {
        KeyValuePair<int, EffectData> kvpEd;
        EffectData eData;
        // Releases objects inline rather than through DelEffect, which removes entries and would
        // break this enumeration; the dictionary is cleared once afterwards.
        for (Dictionary<int, EffectData>.Enumerator it = EffectDataDictionary.GetEnumerator(); it.MoveNext(); )
        {
            kvpEd = it.Current;
            eData = kvpEd.Value;
            if (eData.Obj != null)
            {
                SetParticleSystem(false, eData.Obj, (eData.Scale.x + eData.Scale.y + eData.Scale.z) / 3f, ref eData.OldSize);
                SingletonMonoBehaviour<ObjCache>.Instance.DelObjCache(EffectPath + eData.Name, eData.Obj);
            }
        }
        EffectDataDictionary.Clear();
    }
}
