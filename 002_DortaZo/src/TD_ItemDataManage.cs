/*
 * Loads the item table on first access to Instance and serves rows by their ID field. Show copies
 * the serialized list into a static dictionary once while it is empty, so IDs must be unique.
 * GetTD_ItemData logs an error and returns null when an ID is absent.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TD_ItemDataManage : DataManageBase
{
	private static TD_ItemDataManage instance;
	public int Count;
	public List<TD_ItemData> TD_ItemDataList = new List<TD_ItemData>();

	private static Dictionary<int, TD_ItemData> TD_ItemDatasDictionary = new Dictionary<int, TD_ItemData>();
	public static TD_ItemDataManage Instance
	{
		get {
			if (instance == null)
			{
				string name = typeof(TD_ItemDataManage).Name + "Prefab";
				GameTools.LoadPrefab("Prefab/DataManage/" + name, name, ref instance);
				Show();
			}
			
			return instance;
		}
	}
	
	public List<TD_ItemData> List
	{
		get{return TD_ItemDataList;}
		set{TD_ItemDataList = value;}
	}
	
	public TD_ItemData GetTD_ItemData(int id)
	{
		if (TD_ItemDatasDictionary.ContainsKey(id))
		{
			return TD_ItemDatasDictionary[id];
		}
		GameLog.Log(GameLog.GameLogType.Error, "TD_ItemDataManage::GetTD_ItemData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if (TD_ItemDatasDictionary.Count <= 0)
		{
			foreach (TD_ItemData data in instance.TD_ItemDataList)
			{
				TD_ItemDatasDictionary.Add(data.ID,data);
			}
		}
	}
}
