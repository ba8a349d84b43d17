/*
 * Loads a prefab-backed table of robot name records the first time Instance is read. Show then
 * indexes the list by id into a static dictionary, which GetTD_RobotNameCData reads. Show runs
 * only after the prefab load has set instance, and fills the dictionary only while it is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class TD_RobotNameCDataManage : DataManageBase
{
	private static TD_RobotNameCDataManage instance;
	public int Count;
	public List<TD_RobotNameCData> TD_RobotNameCDataList=new List<TD_RobotNameCData>();
	
	private static Dictionary<int, TD_RobotNameCData> TD_RobotNameCDatasDictionary = new Dictionary<int, TD_RobotNameCData>();
	public static TD_RobotNameCDataManage Instance
	{
		get
		{
			if (instance == null)
			{
				
				string cs_name = typeof(TD_RobotNameCDataManage).Name;
				
				// The path comes from the class name:
				// "Prefab/DataManage/TD_RobotNameCDataManagePrefab".
				GameTools.LoadPrefab<TD_RobotNameCDataManage>("Prefab/DataManage/" + cs_name + "Prefab", cs_name+"Prefab", ref instance, true);
				Show ();
			}
			return instance;
		}
	}
	
	public List<TD_RobotNameCData> List
	{
		get
		{
			return this.TD_RobotNameCDataList;
		}
		set
		{
			this.TD_RobotNameCDataList = value;
		}
	}
	
	public TD_RobotNameCData GetTD_RobotNameCData(int id)
	{
		// An unknown id is logged at ERROR level and gives null instead of throwing.
		if(TD_RobotNameCDatasDictionary.ContainsKey(id))	
		{
			return TD_RobotNameCDatasDictionary[id];	
		}
		GameLog.Log (GameLog.GameLogType.ERROR, "TD_RobotNameCDataManage::GetTD_RobotNameCData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if(TD_RobotNameCDatasDictionary.Count<=0)
		{
			foreach (var t in instance.TD_RobotNameCDataList)
			{
				// A repeated id in the list makes Add throw.
				TD_RobotNameCDatasDictionary.Add(t.id, t);
			}			
		}
	}
	
}
