/*
 * Loads the hero-level table on first access to Instance and serves rows keyed by their lv field.
 * Show builds the static dictionary once while it is empty, so each lv must be unique or
 * Dictionary.Add throws. GetTD_HeroLevelData logs an error and returns null for a missing level.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TD_HeroLevelDataManage : DataManageBase
{
	private static TD_HeroLevelDataManage instance;
	public int Count;
	public List<TD_HeroLevelData> TD_HeroLevelDataList = new List<TD_HeroLevelData>();

	private static Dictionary<int, TD_HeroLevelData> TD_HeroLevelDatasDictionary = new Dictionary<int, TD_HeroLevelData>();
	public static TD_HeroLevelDataManage Instance
	{
		get {
			if (instance == null)
			{
				string name = typeof(TD_HeroLevelDataManage).Name + "Prefab";
				GameTools.LoadPrefab("Prefab/DataManage/" + name, name, ref instance);
				Show();
			}
			
			return instance;
		}
	}
	
	public List<TD_HeroLevelData> List
	{
		get{return TD_HeroLevelDataList;}
		set{TD_HeroLevelDataList = value;}
	}
	
	/// <summary>
	/// The id argument is matched against lv, since that is the dictionary key.
	/// </summary>
	public TD_HeroLevelData GetTD_HeroLevelData(int id)
	{
		if (TD_HeroLevelDatasDictionary.ContainsKey(id))
		{
			return TD_HeroLevelDatasDictionary[id];
		}
		GameLog.Log(GameLog.GameLogType.Error, "TD_HeroLevelDataManage::GetTD_HeroLevelData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if (TD_HeroLevelDatasDictionary.Count <= 0)
		{
			foreach (TD_HeroLevelData data in instance.TD_HeroLevelDataList)
			{
				TD_HeroLevelDatasDictionary.Add(data.lv,data);
			}
		}
	}
}
