/*
 * Holds one level row and lazily decodes HeroTowerId into per-position pairs of tower types, which
 * GetHeroTowersID looks up.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TD_LevelData {

	[HideInInspector]
	public bool ShowPosition = false;
	public int lv;
	public int Exp;
	public int MainTowerId;
	public int SubTowerId;
	public string HeroTowerId;
	public int ActiveHeroId;

	private Dictionary<int,List<int>> _herosTowerID;//位置，<初建，升级结果>
	public TD_LevelData ()
	{
	}
	
	public TD_LevelData Clone()
	{
		// _herosTowerID is not copied, so a clone rebuilds it on first use.
		TD_LevelData data = new TD_LevelData();
		data.ShowPosition = ShowPosition;
		data.lv = lv;
		data.Exp = Exp;
		data.MainTowerId = MainTowerId;
		data.SubTowerId = SubTowerId;
		data.HeroTowerId = HeroTowerId;
		data.ActiveHeroId = ActiveHeroId;
		return data;
	}


	/// <summary>
	/// Built once through StringParseTools and cached. Consecutive values at i and i+1 become the
	/// base and upgrade tower types under keys 1, 2, 3 and so on. For example, if the parser yields
	/// 11,12,21,22, the map is {1:[11,12],2:[21,22]}.
	/// </summary>
	private Dictionary<int,List<int>> HerosTowerID
	{
		get
		{
			if(_herosTowerID==null)
			{
				_herosTowerID = new Dictionary<int, List<int>>();
				StringParseTools sp = StringParseTools.Get(HeroTowerId);//获取类对象
				
				for(int i =0,inum =1,imax = sp.Count(1);i<imax;i+=2,inum++)
				{
					List<int> towerTypes = new List<int>();
					towerTypes.Add(sp.QueryInt(i));//塔基础类型
					towerTypes.Add(sp.QueryInt(i+1));//升级塔类型
					_herosTowerID.Add(inum,towerTypes);
				}
			}
			return _herosTowerID;
		}
	}

	public List<int> GetHeroTowersID(int heroID)
	{

		// Returns null when no pair exists for the key.
		List<int>towerTypes = null;
		HerosTowerID.TryGetValue(heroID,out towerTypes);
		return towerTypes;
	}
	
	
	
	
}
