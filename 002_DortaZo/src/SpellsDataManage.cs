using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主要 顯示光效、特效
/// </summary>
public class SpellsDataManage : Singleton<SpellsDataManage> 
{
	/// <summary>
	/// The Spells path.
	/// </summary>
	private const string SpellsPath = "Prefab/Effect/Battle/";
	
	/// <summary>
	/// 快取數
	/// </summary>
	private int CacheSize = 5;
	
	/// <summary>
	/// 記錄載入的特效
	/// </summary>
	private Dictionary<int, SpellsData> EffectDataDictionary = new Dictionary<int, SpellsData>();

	/// <summary>
	/// Shows the spells.
	/// 顯示光效、特效
	/// </summary>
	/// <returns>The spells.</returns>
	/// <param name="id">Identifier.</param>
	/// <param name="name">Name.</param>
	/// <param name="pos">Position.</param>
	/// <param name="rotion">Rotion.</param>
	/// <param name="scale">Scale.</param>
	/// <param name="layer">Layer.</param>
	/// <param name="sound">Sound name.</param>
	public SpellsData ShowSpells(int id, string name, Vector3 pos, Quaternion rotion, Vector3 scale, int layer, string sound)
	{
		SpellsData sData = new SpellsData();
		sData.ID = id;
		sData.Name = name;
		sData.Pos = pos;
		sData.Rotion = rotion;
		sData.Scale = scale;
		sData.Layer = layer;
		sData.Sound = sound;

		AddSpells(sData);

		return sData;
	}

	/// <summary>
	/// Adds the spells.
	/// </summary>
	/// <returns>The spells.</returns>
	/// <param name="sData">S data.</param>
	private GameObject AddSpells(SpellsData sData) 
	{
		GameObject result = null;
		if (sData == null)
		{
			return result;
		}

		string url = SpellsPath + sData.Name;
		if (string.IsNullOrEmpty(sData.Name))
		{
			GameLog.Log(GameLog.GameLogType.Error, "SpellsManage AddSpells() name=null");
			return result;
		}
		
		// The cache pool for this prefab is registered before fetching, holding up to CacheSize
		// instances.
		ObjCache.Instance.AddObjCache(SpellsPath, sData.Name, CacheSize);
		
		sData.Obj = ObjCache.Instance.GetObjCache(url);
		if (sData.Obj != null)
		{
			//把物件顯示在特定位置上
			sData.Obj.transform.position = sData.Pos;
			sData.Obj.transform.localScale = sData.Scale;
			sData.Obj.transform.localRotation = sData.Rotion;
			
			// Particle start size is scaled by the mean of the three scale axes. For example, a
			// scale of (1,2,3) doubles the sizes.
			SetParticleSystem(true, sData.Obj, (sData.Scale.x + sData.Scale.y + sData.Scale.z) / 3, ref sData.OldSize);
			
			// A duplicate ID throws here, because Add does not overwrite.
			EffectDataDictionary.Add(sData.ID, sData);
			result = sData.Obj;
		}
		else
		{
			GameLog.Log(GameLog.GameLogType.Error, "SpellsManage AddSpells() name=" + sData.Name + " null");
		}
		
		return result;
	}
	
	/// <summary>
	/// Sets the particle system.  使用粒子系統的控制特效時間
	/// 開始或暫停 obj 中所有使用到 ParticleSystem 的元件.
	/// </summary>
	/// <param name="start">If set to <c>true</c> start.</param>
	/// <param name="obj">Object.</param>
	private void SetParticleSystem(bool start, GameObject obj, float scale, ref float[] oldSize)
	{
		if (obj != null) 
		{
			var ps = obj.GetComponentsInChildren<ParticleSystem>();
			
			int pSLength = ps.Length;
			if (oldSize == null)
			{
				oldSize = new float[pSLength];
			}
			
			for (int i = 0; i < pSLength; i++)
			{
				ParticleSystem p = ps[i];
				
				if (p != null)
				{
					p.playOnAwake = false;
					
					if (start)
					{
						oldSize[i] = p.startSize;
						p.startSize = scale * p.startSize;
						p.Clear();
						p.Play();
					}
					else
					{
						p.startSize = oldSize[i];
						p.Stop();
					}
					
					ParticleSystem.EmissionModule em = p.emission;
					em.enabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// 取得瞬間動畫播完是否要斷LINK
	/// Determines if this instance is spells stop the specified sData.
	/// </summary>
	/// <returns><c>true</c> if this instance is spells stop the specified sData; otherwise, <c>false</c>.</returns>
	/// <param name="sData">S data.</param>
	public bool IsSpellsStop(SpellsData sData)
	{
		bool result = true;

		if (sData.Obj != null)
		{
			ParticleSystem[] ps = sData.Obj.GetComponentsInChildren<ParticleSystem>();
			
			int length = ps.Length;
			for (int i = 0; i < length; i++) 
			{
				ParticleSystem p = ps[i];
				
				if (p != null && p.gameObject.activeSelf && p.isPlaying) 
				{
					result = false;
					break;
				}
			}
		}

		return result;
	}
	
	/// <summary>
	/// Dels the spells.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void DelSpells(int id)
	{
		SpellsData sResult = null;
		EffectDataDictionary.TryGetValue(id, out sResult);
		
		if (sResult != null && sResult.Obj != null)
		{
			// Sizes are restored before the object returns to the cache, so a reused instance does
			// not stack scaling.
			SetParticleSystem(false, sResult.Obj, (sResult.Scale.x + sResult.Scale.y + sResult.Scale.z) / 3, ref sResult.OldSize);
			ObjCache.Instance.DelObjCache(SpellsPath + sResult.Name, sResult.Obj);
			
			EffectDataDictionary.Remove(sResult.ID);
		}
	}
	
	/// <summary>
	/// Dels all spells.
	/// </summary>
	public void Clear()
	{
		EffectDataDictionary.Clear();
	}
}
