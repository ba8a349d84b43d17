/*
 * Loads the localization table on first access to Instance and serves rows by ID. Show fills the
 * static dictionary from the serialized list once while it is empty. Because the key is ID alone,
 * the same ID under two LanguageType values makes Dictionary.Add throw.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TD_LocalizationDataManage : DataManageBase
{
	private static TD_LocalizationDataManage instance;
	public int Count;
	public List<TD_LocalizationData> TD_LocalizationDataList = new List<TD_LocalizationData>();

	private static Dictionary<int, TD_LocalizationData> TD_LocalizationDatasDictionary = new Dictionary<int, TD_LocalizationData>();
	public static TD_LocalizationDataManage Instance
	{
		get {
			if (instance == null)
			{
				string name = typeof(TD_LocalizationDataManage).Name + "Prefab";
				GameTools.LoadPrefab("Prefab/DataManage/" + name, name, ref instance);
				Show();
			}
			
			return instance;
		}
	}
	
	public List<TD_LocalizationData> List
	{
		get{return TD_LocalizationDataList;}
		set{TD_LocalizationDataList = value;}
	}
	
	/// <summary>
	/// Logs an error and returns null for an ID not in the dictionary.
	/// </summary>
	public TD_LocalizationData GetTD_LocalizationData(int id)
	{
		if (TD_LocalizationDatasDictionary.ContainsKey(id))
		{
			return TD_LocalizationDatasDictionary[id];
		}
		GameLog.Log(GameLog.GameLogType.Error, "TD_LocalizationDataManage::GetTD_LocalizationData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if (TD_LocalizationDatasDictionary.Count <= 0)
		{
			foreach (TD_LocalizationData data in instance.TD_LocalizationDataList)
			{
				TD_LocalizationDatasDictionary.Add(data.ID,data);
			}
		}
	}
}
