/*
 * Loads the level table on first access to Instance and serves rows keyed by lv. Besides the
 * dictionary lookup that Show builds once, GetHeroUnlockLevel scans the serialized list directly
 * to find the level whose ActiveHeroId names a given hero.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TD_LevelDataManage : DataManageBase
{
	private static TD_LevelDataManage instance;
	public int Count;
	public List<TD_LevelData> TD_LevelDataList = new List<TD_LevelData>();

	private static Dictionary<int, TD_LevelData> TD_LevelDatasDictionary = new Dictionary<int, TD_LevelData>();
	public static TD_LevelDataManage Instance
	{
		get {
			if (instance == null)
			{
				string name = typeof(TD_LevelDataManage).Name + "Prefab";
				GameTools.LoadPrefab("Prefab/DataManage/" + name, name, ref instance);
				Show();
			}
			
			return instance;
		}
	}
	
	public List<TD_LevelData> List
	{
		get{return TD_LevelDataList;}
		set{TD_LevelDataList = value;}
	}
	
	public TD_LevelData GetTD_LevelData(int id)
	{
		if (TD_LevelDatasDictionary.ContainsKey(id))
		{
			return TD_LevelDatasDictionary[id];
		}
		GameLog.Log(GameLog.GameLogType.Error, "TD_LevelDataManage::GetTD_LevelData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if (TD_LevelDatasDictionary.Count <= 0)
		{
			foreach (TD_LevelData data in instance.TD_LevelDataList)
			{
				TD_LevelDatasDictionary.Add(data.lv,data);
			}
		}
	}




	/// <summary>
	/// Gets the hero unlock level.
	/// </summary>
	/// <returns>The hero unlock level.</returns>
	/// <param name="heroID">Hero ID.</param>
	public int GetHeroUnlockLevel(int heroID)
	{
		// Scans in list order and stops at the first row whose ActiveHeroId matches, returning its
		// lv. For example, with rows (lv 1, hero 0) and (lv 5, hero 3), asking for hero 3 returns
		// 5, and an unmatched hero returns 0.
		int _heroUnlockLevel = 0;
		
		for(int i=0,imax=TD_LevelDataList.Count;i<imax;i++)
		{
			TD_LevelData levelData = TD_LevelDataList[i];
			if(levelData.ActiveHeroId== heroID)
			{
				_heroUnlockLevel=levelData.lv;
				break;
			}
		}
		return _heroUnlockLevel;
	}


}
