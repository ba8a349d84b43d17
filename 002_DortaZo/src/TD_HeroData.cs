/*
 * Holds one serializable hero row and turns its packed string columns into lists. HeroMessage is
 * read as ';'-separated entries, which are either split further on ':' or resolved through
 * TD_HeroMessageDataManage. InfoOnHero and UpgradeInfo are ':'-separated numbers cast to
 * CardInfoType. Each call re-parses the current field values and caches nothing.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class TD_HeroData {

	[HideInInspector]
	public bool ShowPosition = false;
	public int id;
	public string Name;
	public string IconName;
	public string HeroDesc;
	public string HeroSkillDesc;
	public string HeroInfo;
	public string HeroMessage;
	public string HeroPic;
	public int ActiveMainTower;
	public int ChangePutTimeRate;
	public int ChangeLivingTimeRate;
	public string InfoOnHero;
	public string UpgradeInfo;
	public TD_HeroData ()
	{
	}
	
	/// <summary>
	/// Copies all fourteen fields into a new instance.
	/// </summary>
	public TD_HeroData Clone()
	{
		TD_HeroData data = new TD_HeroData();
		data.ShowPosition = ShowPosition;
		data.id = id;
		data.Name = Name;
		data.IconName = IconName;
		data.HeroDesc = HeroDesc;
		data.HeroSkillDesc = HeroSkillDesc;
		data.HeroInfo = HeroInfo;
		data.HeroMessage = HeroMessage;
		data.HeroPic = HeroPic;
		data.ActiveMainTower = ActiveMainTower;
		data.ChangePutTimeRate = ChangePutTimeRate;
		data.ChangeLivingTimeRate = ChangeLivingTimeRate;
		data.InfoOnHero = InfoOnHero;
		data.UpgradeInfo = UpgradeInfo;
		return data;
	}

	/// <summary>
	/// Gets the hero message.
	/// 
	/// 表格格式：";"分割的数组表达 数据格式为"第一个";"视图的标签ID，表达是否解锁"：”/需反射到Item的预制体名，
	/// </summary>
	/// <returns>The hero message.</returns>
	public List<string[]> GetHeroMessage()
	{
		
		// Example: "a:b;c" gives [["a","b"],["c"]], and an empty HeroMessage gives one array
		// holding a single empty string.
		List<string[]> listMessage = new List<string[]>();
		
		string[] sArray = HeroMessage.Split (';');
		
		for (int i=0,imax = sArray.Length; i<imax; i++)
		{
			string[] tArray = sArray[i].Split (':');
			listMessage.Add(tArray);
			
		}
		return listMessage;
	}
	
	public List<TD_HeroMessageData> GetHeroMessageDataList()
	{
		List<TD_HeroMessageData> listMessage = new List<TD_HeroMessageData>();
		
		string[] sArray = HeroMessage.Split (';');
		
		for (int i=0,imax = sArray.Length; i<imax; i++)
		{
			// Each id goes through TD_HeroMessageDataManage, which loads its table on first use.
			// Ids it lacks are logged there and skipped here, so the result can be shorter than
			// the id list.
			TD_HeroMessageData data = TD_HeroMessageDataManage.Instance.GetTD_HeroMessageData(sArray[i]);
			if(data!=null)
			{
				listMessage.Add(data);
			}
		}
		return listMessage;
	}
	
	/// <summary>
	/// Gets the type of the display info.
	/// </summary>
	/// <returns>The display info type.</returns>
	public List<CardInfoType> GetDisplayInfoType(){
		List<CardInfoType> listMessage = new List<CardInfoType>();
		
		string[] sArray = InfoOnHero.Split (':');
		
		for (int i=0,imax = sArray.Length; i<imax; i++)
		{
			int str;
			// Entries that do not parse as int, including the empty string, are dropped. For
			// example, "1:x:3" yields the CardInfoType values 1 and 3, and an empty InfoOnHero
			// yields an empty list.
			if(int.TryParse(sArray[i],out str))
			{
				listMessage.Add((CardInfoType)str);
			}else
			{
				
			}
			
		}
		return listMessage;
	}
	
	
	/// <summary>
	/// 升级时需要显示的东东
	/// </summary>
	/// <returns>The level up display info type.</returns>
	public List<CardInfoType> GetLevelUpDisplayInfoType(){
		List<CardInfoType> listMessage = new List<CardInfoType>();
		
		string[] sArray = UpgradeInfo.Split (':');
		
		for (int i=0,imax = sArray.Length; i<imax; i++)
		{
			int str;
			// Same parsing as GetDisplayInfoType, applied to UpgradeInfo.
			if(int.TryParse(sArray[i],out str))
			{
				listMessage.Add((CardInfoType)str);
			}else
			{
				
			}
			
		}
		return listMessage;
	}
	
}
