/*
 * Uses the same prefab-to-dictionary pattern for task records. The first read of Instance loads
 * the prefab, and Show indexes TD_TaskDataList by ID into a static dictionary; later reads skip
 * both steps. GetTD_TaskData returns the shared record, so a caller that needs its own editable
 * copy uses Clone.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TD_TaskData
{
	[HideInInspector]
	public bool ShowPosition; 	// 是否显示坐标点
	public int	ID;
	public string	TaskType;
	public string	Desc;
	public string	Notice;
	public string	Rarity;
	public string	Icon;
	public int	Demands;
	public int	SubDemands;
	public int	Counts;
	/// <summary>
	/// Kept as raw text; this class only stores and copies it.
	/// </summary>
	public string	Rewards;

	public TD_TaskData Clone()
	{
		TD_TaskData TD_TaskData_ = new TD_TaskData();
		TD_TaskData_.ShowPosition = this.ShowPosition;	// 是否显示坐标点
		TD_TaskData_.ID = this.ID;
		TD_TaskData_.TaskType = this.TaskType;
		TD_TaskData_.Desc = this.Desc;
		TD_TaskData_.Notice = this.Notice;
		TD_TaskData_.Rarity = this.Rarity;
		TD_TaskData_.Icon = this.Icon;
		TD_TaskData_.Demands = this.Demands;
		TD_TaskData_.SubDemands = this.SubDemands;
		TD_TaskData_.Counts = this.Counts;
		TD_TaskData_.Rewards = this.Rewards;
		return TD_TaskData_;
	}
}

public class TD_TaskDataManage : DataManageBase
{
	private static TD_TaskDataManage instance;
	public int Count;
	public List<TD_TaskData> TD_TaskDataList=new List<TD_TaskData>();
	
	private static Dictionary<int, TD_TaskData> TD_TaskDatasDictionary = new Dictionary<int, TD_TaskData>();
	public static TD_TaskDataManage Instance
	{
		get
		{
			if (instance == null)
			{
				// Show runs only on the read that loaded the prefab, and fills the dictionary only
				// if it is still empty.
				GameTools.LoadPrefab<TD_TaskDataManage>("Prefab/DataManage/TD_TaskDataManagePrefab", "TD_TaskDataManagePrefab", ref instance, true);
				Show ();
			}
			return instance;
		}
	}
	
	public List<TD_TaskData> List
	{
		get
		{
			return this.TD_TaskDataList;
		}
		set
		{
			this.TD_TaskDataList = value;
		}
	}
	
	public TD_TaskData GetTD_TaskData(int id)
	{
		// A missing id is logged at ERROR level and gives null, so callers must check the result.
		if(TD_TaskDatasDictionary.ContainsKey(id))	
		{
			return TD_TaskDatasDictionary[id];	
		}
		GameLog.Log (GameLog.GameLogType.ERROR, "TD_TaskDataManage::GetTD_TaskData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if(TD_TaskDatasDictionary.Count<=0)
		{
			foreach (var t in instance.TD_TaskDataList)
			{
				// A repeated ID makes Add throw.
				TD_TaskDatasDictionary.Add(t.ID, t);
			}			
		}
	}
	
}
