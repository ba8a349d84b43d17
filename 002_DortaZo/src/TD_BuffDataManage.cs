/*
 * Describes one row of the buff table and a manager that exposes those rows by ID. Instance loads
 * the manager prefab through GameTools.LoadPrefab on first access, and Show then indexes the
 * serialized list into a static dictionary that GetTD_BuffData reads, returning null and logging
 * when an ID is absent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static GameLog;
[Serializable]
public class TD_BuffData
{
	[HideInInspector]
	public bool ShowPosition;  
	public int ID;
	public string Name; //buff名字
	public string Icon; //特效Icon
	public int Group; //客户端用于区分免疫buff和减益buff
	public int LifeTime; //最大回合时间
	public int MoveForbid; //1为太保，0为非
	public int AtkForbid; //1为沉默，0为非
	public int ChangeAttr1; //更改属性类型
	public int ChangePara1; //更改参数1：数字
	public int ChangeAttr2; //更改属性类型
	public int ChangePara2; //更改参数2：数字
	public string Effect; //特效名
	public bool Charge; //动态免疫清零
	public EventsTypeName EventsType; //计算类型

	public TD_BuffData()
	{

	}
	 /// <summary>
	 /// Assigns each field of this row to a new object and returns it.
	 /// </summary>
	 public TD_BuffData Clone()
	{
		TD_BuffData data = new TD_BuffData();
		data.ShowPosition = this.ShowPosition;
		data.ID = this.ID;
		data.Name = this.Name;
		data.Icon = this.Icon;
		data.Group = this.Group;
		data.LifeTime = this.LifeTime;
		data.MoveForbid = this.MoveForbid;
		data.AtkForbid = this.AtkForbid;
		data.ChangeAttr1 = this.ChangeAttr1;
		data.ChangePara1 = this.ChangePara1;
		data.ChangeAttr2 = this.ChangeAttr2;
		data.ChangePara2 = this.ChangePara2;
		data.Effect = this.Effect;
		data.Charge = this.Charge;
		data.EventsType = this.EventsType;
		return data;
	}
}
public class TD_BuffDataManage : DataManageBase
{
	private static TD_BuffDataManage instance;
	public static TD_BuffDataManage Instance
	{
		get
		{
			if (instance == null)
			{
				string prefabName = typeof(TD_BuffDataManage).Name + "Prefab";
				GameTools.LoadPrefab<TD_BuffDataManage>("Prefab/DataManage/" + prefabName, prefabName, ref instance, true);
				// Must follow LoadPrefab, since Show dereferences instance to read its list.
				Show();
			}
			return instance;
		}
	}
	public int Count;
	public List<TD_BuffData> TD_BuffDataList = new List<TD_BuffData>();
    public List<TD_BuffData> List
    {
		get
		{
			return TD_BuffDataList;
		}
		set
		{
			TD_BuffDataList = value;
		}
	}

    /// <summary>
    /// Shared by all instances and filled only while empty; rows added to the list afterwards, or a
    /// list assigned through List, are not picked up.
    /// </summary>
    private static Dictionary<int, TD_BuffData> TD_BuffDatasDictionary = new Dictionary<int, TD_BuffData>();
	public TD_BuffData GetTD_BuffData(int id)
	{
		if (TD_BuffDatasDictionary.ContainsKey(id))
		{
			return TD_BuffDatasDictionary[id];
		}
		else
		{
			GameLog.Log(GameLogType.DataManage, "TD_BuffDataManage::GetTD_BuffData() data not exist id=" + id);
			return null;
		} 
	}
	private static void Show()
	{
		if (TD_BuffDatasDictionary.Count <= 0)
		{
			foreach (TD_BuffData data in instance.TD_BuffDataList)
			{
				// A repeated ID makes Dictionary.Add throw mid-loop; the entries added before it
				// remain, and since the count is then above zero, later Show calls skip indexing.
				TD_BuffDatasDictionary.Add(data.ID, data);
			}
		}
	}
}
