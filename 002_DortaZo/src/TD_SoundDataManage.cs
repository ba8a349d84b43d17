/*
 * Holds sound records keyed by a string ID. Instance loads the manager prefab once, Show indexes
 * the serialized list into a static dictionary, and GetTD_SoundData looks entries up, logging and
 * returning null for an unknown id. Clone copies every field into a new record.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TD_SoundData
{
	[HideInInspector]
	public bool ShowPosition; 	// 是否显示坐标点
	public string	ID;
	public string	Desc;
	public string	FileName;
	public int	Volume;
	public int	Priority;
	public int	CanBeCover;

	public TD_SoundData Clone()
	{
		TD_SoundData TD_SoundData_ = new TD_SoundData();
		TD_SoundData_.ShowPosition = this.ShowPosition;	// 是否显示坐标点
		TD_SoundData_.ID = this.ID;
		TD_SoundData_.Desc = this.Desc;
		TD_SoundData_.FileName = this.FileName;
		TD_SoundData_.Volume = this.Volume;
		TD_SoundData_.Priority = this.Priority;
		TD_SoundData_.CanBeCover = this.CanBeCover;
		return TD_SoundData_;
	}
}

public class TD_SoundDataManage : DataManageBase
{
	private static TD_SoundDataManage instance;
	public int Count;
	public List<TD_SoundData> TD_SoundDataList=new List<TD_SoundData>();
	
	/// <summary>
	/// The keys are strings, so a lookup must match exactly, case included; a null ID in the list
	/// makes Add throw.
	/// </summary>
	private static Dictionary<string, TD_SoundData> TD_SoundDatasDictionary = new Dictionary<string, TD_SoundData>();
	public static TD_SoundDataManage Instance
	{
		get
		{
			if (instance == null)
			{
				
				string cs_name = typeof(TD_SoundDataManage).Name;
				
				// The path comes from the class name:
				// "Prefab/DataManage/TD_SoundDataManagePrefab".
				GameTools.LoadPrefab<TD_SoundDataManage>("Prefab/DataManage/" + cs_name + "Prefab", cs_name+"Prefab", ref instance, true);
				Show ();
			}
			return instance;
		}
	}
	
	public List<TD_SoundData> List
	{
		get
		{
			return this.TD_SoundDataList;
		}
		set
		{
			this.TD_SoundDataList = value;
		}
	}
	
	public TD_SoundData GetTD_SoundData(string id)
	{
		// A null id makes ContainsKey throw instead of reaching the logged miss.
		if(TD_SoundDatasDictionary.ContainsKey(id))	
		{
			return TD_SoundDatasDictionary[id];	
		}
		GameLog.Log (GameLog.GameLogType.ERROR, "TD_SoundDataManage::GetTD_SoundData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if(TD_SoundDatasDictionary.Count<=0)
		{
			foreach (var t in instance.TD_SoundDataList)
			{
				TD_SoundDatasDictionary.Add(t.ID, t);
			}			
		}
	}
	
}
