/*
 * Loads the hero table from TD_HeroDataManagePrefab on first access to Instance and serves rows by
 * their lower-case id field. Show copies the serialized list into a static dictionary once, while
 * it is empty. GetTD_HeroData logs an error and returns null for an unknown id.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TD_HeroDataManage : DataManageBase
{
	private static TD_HeroDataManage instance;
	public int Count;
	public List<TD_HeroData> TD_HeroDataList = new List<TD_HeroData>();

	private static Dictionary<int, TD_HeroData> TD_HeroDatasDictionary = new Dictionary<int, TD_HeroData>();
	public static TD_HeroDataManage Instance
	{
		get {
			if (instance == null)
			{
				GameTools.LoadPrefab<TD_HeroDataManage>("Prefab/DataManage/TD_HeroDataManagePrefab", "TD_HeroDataManagePrefab",ref instance);
				Show();
			}
			
			return instance;
		}
	}
	
	/// <summary>
	/// Assigning a new list does not refresh the lookup dictionary, which Show has already filled.
	/// </summary>
	public List<TD_HeroData> List
	{
		get{return TD_HeroDataList;}
		set{TD_HeroDataList = value;}
	}
	
	public TD_HeroData GetTD_HeroData(int id)
	{
		if (TD_HeroDatasDictionary.ContainsKey(id))
		{
			return TD_HeroDatasDictionary[id];
		}
		GameLog.Log(GameLog.GameLogType.Error, "TD_HeroDataManage::GetTD_HeroData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if (TD_HeroDatasDictionary.Count <= 0)
		{
			foreach (TD_HeroData data in instance.TD_HeroDataList)
			{
				TD_HeroDatasDictionary.Add(data.id,data);
			}
		}
	}
}
