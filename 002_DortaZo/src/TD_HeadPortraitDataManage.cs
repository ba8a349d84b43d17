/*
 * Loads the head-portrait table from a prefab under Prefab/DataManage on first access to Instance
 * and serves its rows by Id. After loading, Instance calls Show, which copies the serialized list
 * into a static dictionary. GetTD_HeadPortraitData reads only that dictionary.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TD_HeadPortraitDataManage : DataManageBase
{
	private static TD_HeadPortraitDataManage instance;
	public int Count;
	public List<TD_HeadPortraitData> TD_HeadPortraitDataList = new List<TD_HeadPortraitData>();

	private static Dictionary<int, TD_HeadPortraitData> TD_HeadPortraitDatasDictionary = new Dictionary<int, TD_HeadPortraitData>();
	public static TD_HeadPortraitDataManage Instance
	{
		get {
			if (instance == null)
			{
				string name = typeof(TD_HeadPortraitDataManage).Name + "Prefab";
				GameTools.LoadPrefab("Prefab/DataManage/" + name, name, ref instance);
				Show();
			}
			
			return instance;
		}
	}
	
	public List<TD_HeadPortraitData> List
	{
		get{return TD_HeadPortraitDataList;}
		set{TD_HeadPortraitDataList = value;}
	}
	
	/// <summary>
	/// Logs an error and returns null when the id is not in the dictionary.
	/// </summary>
	public TD_HeadPortraitData GetTD_HeadPortraitData(int id)
	{
		if (TD_HeadPortraitDatasDictionary.ContainsKey(id))
		{
			return TD_HeadPortraitDatasDictionary[id];
		}
		GameLog.Log(GameLog.GameLogType.Error, "TD_HeadPortraitDataManage::GetTD_HeadPortraitData() data not exist id=" + id);
		return null;
	}
	
	/// <summary>
	/// Fills the lookup only while it is empty, so it runs once per process. Dictionary.Add throws
	/// on a repeated Id, so Ids in the list must be unique.
	/// </summary>
	private static void Show()
	{
		if (TD_HeadPortraitDatasDictionary.Count <= 0)
		{
			foreach (TD_HeadPortraitData data in instance.TD_HeadPortraitDataList)
			{
				TD_HeadPortraitDatasDictionary.Add(data.Id,data);
			}
		}
	}
}
