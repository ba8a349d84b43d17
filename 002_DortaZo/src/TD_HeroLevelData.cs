/*
 * Holds one hero-level row and decodes its Reward string into per-hero rewards. Reward is
 * ';'-separated, and each group's 1-based position is used as the hero id.
 * GetAllHerosLevelUpRewards re-parses groups of type:id:count into ChangeItem lists on every call.
 * RewardMap parses the same string once through StringParseTools and Formatfactory and caches the
 * result, so later changes to Reward are not seen there.
 */
using UnityEngine;
using DortaZo;
using System.Collections.Generic;

[System.Serializable]
public class TD_HeroLevelData {

	[HideInInspector]
	public bool ShowPosition = false;
	public int lv;
	public int TotalWin;
	public string Reward;

	private Dictionary<int,ObjectData> _rewardMap;
	public TD_HeroLevelData ()
	{
	}
	
	/// <summary>
	/// The cached _rewardMap is not copied, so a clone builds its own on first use.
	/// </summary>
	public TD_HeroLevelData Clone()
	{
		TD_HeroLevelData data = new TD_HeroLevelData();
		data.ShowPosition = ShowPosition;
		data.lv = lv;
		data.TotalWin = TotalWin;
		data.Reward = Reward;
	
		return data;
	}
	
	/// <summary>
	/// Gets the hero level up rewards.
	/// </summary>
	/// <returns>The hero level up rewards.</returns>
	public List<ChangeItem> GetHeroLevelUpRewards(int heroID)
	{
		Dictionary<int,List<ChangeItem>>  TD_HeroLevelReward = GetAllHerosLevelUpRewards();
		List<ChangeItem> itemList = null;
		TD_HeroLevelReward.TryGetValue(heroID,out itemList);
		return itemList;
	}


	public Dictionary<int,List<ChangeItem>> GetAllHerosLevelUpRewards()
	{
		Dictionary<int,List<ChangeItem>> TD_HeroLevelReward = new Dictionary<int, List<ChangeItem>>();
		string[] st = Reward.Split (';');
		for(int j=0;j<st.Length;j++)
		{
			string[] attr = st [j].Split (':');
			int attrLength = attr.Length;
			// Each reward takes three values, so values left over after the last full triple are
			// ignored. A group with fewer than three values gets a null entry.
			attrLength = attrLength/3;
			if(attrLength<1)
			{
				TD_HeroLevelReward[j+1] = null;
				continue;
			}
			
			List<ChangeItem> itemList = new List<ChangeItem>();
			for(int n=0;n<attrLength;n++)
			{
				// iTemp starts at the last index of triple n and counts down through count, id and
				// type. For example, "1:1001:5;2:20:1" gives hero 1 type 1, id 1001, count 5 and
				// hero 2 type 2, id 20, count 1. int.Parse throws on a non-numeric value.
				int iTemp = ((n+1)*3)-1;
				
				int itemNum = int.Parse(attr[iTemp--]);
				int itemId = int.Parse(attr[iTemp--]);
				int itemType = int.Parse(attr[iTemp]);
				
				itemList.Add(GetReward(itemType,itemId,itemNum));
				
			}
			TD_HeroLevelReward[j+1] = itemList;
		}
		return TD_HeroLevelReward;
	}

	private ChangeItem GetReward(int type,int id ,int count)
	{
		ChangeItem change = new ChangeItem();
		change.type = (CHANGETYPE)type;
		change.id = id;
		change.num = count;
		return change;
	}


	public Dictionary<int,ObjectData> RewardMap
	{
		get
		{
			if(_rewardMap==null)
			{
				_rewardMap = new Dictionary<int, ObjectData>();
				StringParseTools sp = StringParseTools.Get(Reward,';');//获取类对象
				if(sp!=null)
				{
					int len = sp.Count();//属性组数量
					for(int i =0;i<len;i++)
					{
						int heroID = i+1;//英雄id，也就是revard的顺序
						_rewardMap.Add(heroID,Formatfactory.GetData(sp.QueryString(i)));
					}
				}
			}
			return _rewardMap;
		}
	}

	public ObjectData GetRewardData(int heroID)
	{
		ObjectData objData = null;
		if(RewardMap.TryGetValue(heroID,out objData))
		{
			return objData;
		}
		return null;
	}
}
