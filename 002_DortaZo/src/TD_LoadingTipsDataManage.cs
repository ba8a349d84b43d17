/*
 * Loads the loading-tip table on first access to Instance and serves rows by ID or at random.
 * GetLoadingTips asks GetRandomLoadingTipDataByLevel for a row and passes its Content through
 * GameTools.ToLanguage. When the table has no rows, it falls back to string.Empty.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TD_LoadingTipsDataManage : DataManageBase
{
	private static TD_LoadingTipsDataManage instance;
	public int Count;
	public List<TD_LoadingTipsData> TD_LoadingTipsDataList = new List<TD_LoadingTipsData>();

	private static Dictionary<int, TD_LoadingTipsData> TD_LoadingTipsDatasDictionary = new Dictionary<int, TD_LoadingTipsData>();
	public static TD_LoadingTipsDataManage Instance
	{
		get {
			if (instance == null)
			{
				string name = typeof(TD_LoadingTipsDataManage).Name + "Prefab";
				GameTools.LoadPrefab("Prefab/DataManage/" + name, name, ref instance);
				Show();
			}
			
			return instance;
		}
	}
	
	public List<TD_LoadingTipsData> List
	{
		get{return TD_LoadingTipsDataList;}
		set{TD_LoadingTipsDataList = value;}
	}
	
	public TD_LoadingTipsData GetTD_LoadingTipsData(int id)
	{
		if (TD_LoadingTipsDatasDictionary.ContainsKey(id))
		{
			return TD_LoadingTipsDatasDictionary[id];
		}
		GameLog.Log(GameLog.GameLogType.Error, "TD_LoadingTipsDataManage::GetTD_LoadingTipsData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if (TD_LoadingTipsDatasDictionary.Count <= 0)
		{
			foreach (TD_LoadingTipsData data in instance.TD_LoadingTipsDataList)
			{
				// IDs must be unique, since Add throws on a repeat.
				TD_LoadingTipsDatasDictionary.Add(data.ID,data);
			}
		}
	}

	public string GetLoadingTips()
	{
		TD_LoadingTipsData tipdata =  GetRandomLoadingTipDataByLevel();
		if(tipdata != null)
		{
			return GameTools.ToLanguage(tipdata.Content);
		}
		return string.Empty;
	}

	/// <summary>
	/// 获得随机的加载页面提示信息
	/// </summary>
	public TD_LoadingTipsData GetRandomLoadingTipDataByLevel()
	{
		// All rows are copied into a fresh list, so each tip has the same chance of being picked.
		List<TD_LoadingTipsData> tipDataList = new List<TD_LoadingTipsData>();
		for(int i = TD_LoadingTipsDataList.Count, j = 0; j < i; j++)
		{
			TD_LoadingTipsData data = TD_LoadingTipsDataList[j];
			tipDataList.Add(data);
		}
		if(tipDataList.Count > 0)
		{
			// Random.Range with int arguments excludes the upper bound, so with three tips rand is
			// 0, 1 or 2. An empty table returns null.
			int rand = UnityEngine.Random.Range(0,tipDataList.Count);
			return tipDataList[rand];
		}
		return null;
	}
}
