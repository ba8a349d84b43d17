/*
 * Loads the hero-message table on first access to Instance and serves rows by their string Id.
 * TD_HeroData.GetHeroMessageDataList resolves its ids here. Show fills the static dictionary once
 * while it is empty, and GetTD_HeroMessageData logs an error and returns null for an unknown id.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TD_HeroMessageDataManage : DataManageBase
{
	private static TD_HeroMessageDataManage instance;
	public int Count;
	public List<TD_HeroMessageData> TD_HeroMessageDataList = new List<TD_HeroMessageData>();

	private static Dictionary<string, TD_HeroMessageData> TD_HeroMessageDatasDictionary = new Dictionary<string, TD_HeroMessageData>();
	public static TD_HeroMessageDataManage Instance
	{
		get {
			if (instance == null)
			{
				string name = typeof(TD_HeroMessageDataManage).Name + "Prefab";
				GameTools.LoadPrefab("Prefab/DataManage/" + name, name, ref instance);
				Show();
			}
			
			return instance;
		}
	}
	
	public List<TD_HeroMessageData> List
	{
		get{return TD_HeroMessageDataList;}
		set{TD_HeroMessageDataList = value;}
	}
	
	public TD_HeroMessageData GetTD_HeroMessageData(string id)
	{
		if (TD_HeroMessageDatasDictionary.ContainsKey(id))
		{
			return TD_HeroMessageDatasDictionary[id];
		}
		GameLog.Log(GameLog.GameLogType.Error, "TD_HeroMessageDataManage::GetTD_HeroMessageData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		if (TD_HeroMessageDatasDictionary.Count <= 0)
		{
			foreach (TD_HeroMessageData data in instance.TD_HeroMessageDataList)
			{
				// String keys use the default ordinal comparison, so ids that differ only in case
				// or spacing are distinct. A repeated Id makes Add throw.
				TD_HeroMessageDatasDictionary.Add(data.Id,data);
			}
		}
	}
}
