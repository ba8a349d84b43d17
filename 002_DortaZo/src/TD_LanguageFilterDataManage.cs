/*
 * Loads the language-filter table on first access to Instance and serves rows by ID. Show indexes
 * the serialized list into a static dictionary once while it is empty, so IDs must be unique.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TD_LanguageFilterDataManage : DataManageBase
{
	private static TD_LanguageFilterDataManage instance;
	public int Count;
	public List<TD_LanguageFilterData> TD_LanguageFilterDataList = new List<TD_LanguageFilterData>();

	private static Dictionary<int, TD_LanguageFilterData> TD_LanguageFilterDatasDictionary = new Dictionary<int, TD_LanguageFilterData>();
	public static TD_LanguageFilterDataManage Instance
	{
		get {
			if (instance == null)
			{
				string name = typeof(TD_LanguageFilterDataManage).Name + "Prefab";
				GameTools.LoadPrefab("Prefab/DataManage/" + name, name, ref instance);
				Show();
			}
			
			return instance;
		}
	}
	
	/// <summary>
	/// Replacing the list leaves the already-built dictionary unchanged.
	/// </summary>
	public List<TD_LanguageFilterData> List
	{
		get{return TD_LanguageFilterDataList;}
		set{TD_LanguageFilterDataList = value;}
	}
	
	/// <summary>
	/// A miss is reported through GameLog.LogError rather than GameLog.Log, and then null is
	/// returned.
	/// </summary>
	public TD_LanguageFilterData GetTD_LanguageFilterData(int id)
	{
		if (TD_LanguageFilterDatasDictionary.ContainsKey(id))
		{
			return TD_LanguageFilterDatasDictionary[id];
		}
		GameLog.LogError(GameLog.GameLogType.Error, "TD_LanguageFilterDataManage::GetTD_LanguageFilterData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if (TD_LanguageFilterDatasDictionary.Count <= 0)
		{
			foreach (TD_LanguageFilterData data in instance.TD_LanguageFilterDataList)
			{
				TD_LanguageFilterDatasDictionary.Add(data.ID,data);
			}
		}
	}
}
