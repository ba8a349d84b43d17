/*
 * Defines unit sound records, made of string fields keyed by an int ID, and their table manager.
 * Instance loads the prefab-backed manager on first use, and Show indexes TD_UnitSoundDataList by
 * ID into a static dictionary. GetTD_UnitSoundData reads from that dictionary, logging and
 * returning null for an unknown id. Clone copies every field into a new record.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TD_UnitSoundData
{
	[HideInInspector]
	public bool ShowPosition; 	// 是否显示坐标点
	public int	ID;
	public string	Desc;
	/// <summary>
	/// Every field after Desc is a plain string that this class stores and copies without reading
	/// it.
	/// </summary>
	public string	PutStart;
	public string	PutEnd;
	public string	Move;
	public string	SkillStart;
	public string	SkillAttack;
	public string	SkillProcess;
	public string	SkillEnd;
	public string	SkillHit;
	public string	SkillBuff;
	public string	TargetDie;
	public string	Die;
	public string	Active;
	public string	UnActive;
	public string	Charge;
	public string	JumpStart;
	public string	JumpEnd;
	public string	ShieldDisappear;

	/// <summary>
	/// Every field is a bool, int or immutable string, so the new record shares nothing changeable
	/// with the original.
	/// </summary>
	public TD_UnitSoundData Clone()
	{
		TD_UnitSoundData TD_UnitSoundData_ = new TD_UnitSoundData();
		TD_UnitSoundData_.ShowPosition = this.ShowPosition;	// 是否显示坐标点
		TD_UnitSoundData_.ID = this.ID;
		TD_UnitSoundData_.Desc = this.Desc;
		TD_UnitSoundData_.PutStart = this.PutStart;
		TD_UnitSoundData_.PutEnd = this.PutEnd;
		TD_UnitSoundData_.Move = this.Move;
		TD_UnitSoundData_.SkillStart = this.SkillStart;
		TD_UnitSoundData_.SkillAttack = this.SkillAttack;
		TD_UnitSoundData_.SkillProcess = this.SkillProcess;
		TD_UnitSoundData_.SkillEnd = this.SkillEnd;
		TD_UnitSoundData_.SkillHit = this.SkillHit;
		TD_UnitSoundData_.SkillBuff = this.SkillBuff;
		TD_UnitSoundData_.TargetDie = this.TargetDie;
		TD_UnitSoundData_.Die = this.Die;
		TD_UnitSoundData_.Active = this.Active;
		TD_UnitSoundData_.UnActive = this.UnActive;
		TD_UnitSoundData_.Charge = this.Charge;
		TD_UnitSoundData_.JumpStart = this.JumpStart;
		TD_UnitSoundData_.JumpEnd = this.JumpEnd;
		TD_UnitSoundData_.ShieldDisappear = this.ShieldDisappear;
		return TD_UnitSoundData_;
	}
}

public class TD_UnitSoundDataManage : DataManageBase
{
	private static TD_UnitSoundDataManage instance;
	public int Count;
	public List<TD_UnitSoundData> TD_UnitSoundDataList=new List<TD_UnitSoundData>();
	
	/// <summary>
	/// Static, so it is shared by all instances and survives replacement of instance.
	/// </summary>
	private static Dictionary<int, TD_UnitSoundData> TD_UnitSoundDatasDictionary = new Dictionary<int, TD_UnitSoundData>();
	public static TD_UnitSoundDataManage Instance
	{
		get
		{
			if (instance == null)
			{
				
				string cs_name = typeof(TD_UnitSoundDataManage).Name;
				
				// The path comes from the class name:
				// "Prefab/DataManage/TD_UnitSoundDataManagePrefab".
				GameTools.LoadPrefab<TD_UnitSoundDataManage>("Prefab/DataManage/" + cs_name + "Prefab", cs_name+"Prefab", ref instance, true);
				Show ();
			}
			return instance;
		}
	}
	
	public List<TD_UnitSoundData> List
	{
		get
		{
			return this.TD_UnitSoundDataList;
		}
		set
		{
			this.TD_UnitSoundDataList = value;
		}
	}
	
	public TD_UnitSoundData GetTD_UnitSoundData(int id)
	{
		// A miss is logged at ERROR level with the id and returns null.
		if(TD_UnitSoundDatasDictionary.ContainsKey(id))	
		{
			return TD_UnitSoundDatasDictionary[id];	
		}
		GameLog.Log (GameLog.GameLogType.ERROR, "TD_UnitSoundDataManage::GetTD_UnitSoundData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		// Only the first Show that finds a non-empty list fills the dictionary.
		if(TD_UnitSoundDatasDictionary.Count<=0)
		{
			foreach (var t in instance.TD_UnitSoundDataList)
			{
				// A repeated ID makes Add throw.
				TD_UnitSoundDatasDictionary.Add(t.ID, t);
			}			
		}
	}
	
}
