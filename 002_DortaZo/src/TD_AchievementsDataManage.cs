/*
 * Describes one row of the achievements table and a manager that indexes those rows by ID. The
 * first read of Instance loads the manager prefab through GameTools.LoadPrefab, then Show copies
 * the serialized list into a static dictionary, which GetTD_AchievementsData reads; a missing ID
 * is logged and returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static GameLog;
[Serializable]
public class TD_AchievementsData
{
	[HideInInspector]
	public bool ShowPosition;  
	public int ID;
	public int GroupID; //成就组ID
	public string Icon;
	public string Name;
	public string Desc;
	public int ShowBeforeDone; //0不显示，1显示灰色，2显示真实内容
	public int ShowAfterRedeem; //0不显示，1显示灰色，2显示真实内容
	public int Demands; //成就条件类型
	public int SubDemands; //成就条件子类型
	public int Counts; //成就条件
	public string Rewards; //成就奖励（资源:数量）

	public TD_AchievementsData()
	{

	}
	 /// <summary>
	 /// Copies each field into a new object; all fields are value types or strings, so changing a
	 /// field on the copy leaves the original as it was.
	 /// </summary>
	 public TD_AchievementsData Clone()
	{
		TD_AchievementsData data = new TD_AchievementsData();
		data.ShowPosition = this.ShowPosition;
		data.ID = this.ID;
		data.GroupID = this.GroupID;
		data.Icon = this.Icon;
		data.Name = this.Name;
		data.Desc = this.Desc;
		data.ShowBeforeDone = this.ShowBeforeDone;
		data.ShowAfterRedeem = this.ShowAfterRedeem;
		data.Demands = this.Demands;
		data.SubDemands = this.SubDemands;
		data.Counts = this.Counts;
		data.Rewards = this.Rewards;
		return data;
	}
}
public class TD_AchievementsDataManage : DataManageBase
{
	private static TD_AchievementsDataManage instance;
	public static TD_AchievementsDataManage Instance
	{
		get
		{
			if (instance == null)
			{
				string prefabName = typeof(TD_AchievementsDataManage).Name + "Prefab";
				GameTools.LoadPrefab<TD_AchievementsDataManage>("Prefab/DataManage/" + prefabName, prefabName, ref instance, true);
				// Show reads instance's list, so it has to run after LoadPrefab has assigned
				// instance.
				Show();
			}
			return instance;
		}
	}
	public int Count;
	public List<TD_AchievementsData> TD_AchievementsDataList = new List<TD_AchievementsData>();
    public List<TD_AchievementsData> List
    {
		get
		{
			return TD_AchievementsDataList;
		}
		set
		{
			TD_AchievementsDataList = value;
		}
	}

    /// <summary>
    /// Static, so it outlives the instance; it is filled once, and rows later added to the list or
    /// swapped in through the List setter are not indexed.
    /// </summary>
    private static Dictionary<int, TD_AchievementsData> TD_AchievementsDatasDictionary = new Dictionary<int, TD_AchievementsData>();
	public TD_AchievementsData GetTD_AchievementsData(int id)
	{
		if (TD_AchievementsDatasDictionary.ContainsKey(id))
		{
			return TD_AchievementsDatasDictionary[id];
		}
		else
		{
			GameLog.Log(GameLogType.DataManage, "TD_AchievementsDataManage::GetTD_AchievementsData() data not exist id=" + id);
			return null;
		} 
	}
	private static void Show()
	{
		if (TD_AchievementsDatasDictionary.Count <= 0)
		{
			foreach (TD_AchievementsData data in instance.TD_AchievementsDataList)
			{
				// Dictionary.Add throws on a repeated ID, so each ID in the list must be unique.
				TD_AchievementsDatasDictionary.Add(data.ID, data);
			}
		}
	}
}
