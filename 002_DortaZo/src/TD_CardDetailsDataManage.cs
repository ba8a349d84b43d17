/*
 * Describes a card detail row (ID, name, icon) and a manager that loads its list from a prefab on
 * first access of Instance and indexes it by ID into a static dictionary for
 * GetTD_CardDetailsData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static GameLog;
[Serializable]
public class TD_CardDetailsData
{
	[HideInInspector]
	public bool ShowPosition;  
	public int ID;
	public string Name;
	public string Icon;

	public TD_CardDetailsData()
	{

	}
	 public TD_CardDetailsData Clone()
	{
		TD_CardDetailsData data = new TD_CardDetailsData();
		data.ShowPosition = this.ShowPosition;
		data.ID = this.ID;
		data.Name = this.Name;
		data.Icon = this.Icon;
		return data;
	}
}
public class TD_CardDetailsDataManage : DataManageBase
{
	private static TD_CardDetailsDataManage instance;
	public static TD_CardDetailsDataManage Instance
	{
		get
		{
			if (instance == null)
			{
				string prefabName = typeof(TD_CardDetailsDataManage).Name + "Prefab";
				GameTools.LoadPrefab<TD_CardDetailsDataManage>("Prefab/DataManage/" + prefabName, prefabName, ref instance, true);
				// Runs after LoadPrefab so that instance is set when Show reads its list; the
				// dictionary is filled only if it is empty.
				Show();
			}
			return instance;
		}
	}
	public int Count;
	public List<TD_CardDetailsData> TD_CardDetailsDataList = new List<TD_CardDetailsData>();
    public List<TD_CardDetailsData> List
    {
		get
		{
			return TD_CardDetailsDataList;
		}
		set
		{
			TD_CardDetailsDataList = value;
		}
	}

    private static Dictionary<int, TD_CardDetailsData> TD_CardDetailsDatasDictionary = new Dictionary<int, TD_CardDetailsData>();
	public TD_CardDetailsData GetTD_CardDetailsData(int id)
	{
		if (TD_CardDetailsDatasDictionary.ContainsKey(id))
		{
			return TD_CardDetailsDatasDictionary[id];
		}
		else
		{
			// A missing ID is logged as an error here rather than a plain log entry; the caller
			// still gets null, which CardPropIconList checks for.
			GameLog.LogError(GameLogType.DataManage, "TD_CardDetailsDataManage::GetTD_CardDetailsData() data not exist id=" + id);
			return null;
		} 
	}
	private static void Show()
	{
		if (TD_CardDetailsDatasDictionary.Count <= 0)
		{
			foreach (TD_CardDetailsData data in instance.TD_CardDetailsDataList)
			{
				TD_CardDetailsDatasDictionary.Add(data.ID, data);
			}
		}
	}
}
