/*
 * Defines the serializable skill record and its table manager. The first read of
 * TD_SkillDataManage.Instance loads the manager prefab, then Show copies TD_SkillDataList into a
 * static dictionary keyed by ID, and GetTD_SkillData answers lookups from that dictionary. Records
 * returned by lookup are shared, so a caller that needs to change one works on a Clone. The
 * dictionary is filled only while empty and the List setter never touches it, so later list
 * changes do not reach lookups.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable so Unity can store the records inside the manager prefab's list and show them in
/// the Inspector.
/// </summary>
[System.Serializable]
public class TD_SkillData
{
	[HideInInspector]
	public bool ShowPosition; 	// 是否显示坐标点
	public int	ID;	//技能ID
	public string	desc;	//技能描述
	public int	UseType;	//技能使用模式1-指向性技能3-瞬发性技能
	public int	TarFriendType;	//目标友敌
	public int	PreTimeLen;	//施法前摇时间(动作前、动作过程和动作后统称为前摇)
	public int	FlySpeed;	//魔法体飞行速度(毫秒/格）
	public int	SkillType; //技能大类型
	public int	SkillTimes;	//技能效果生效次数
	public int	SkillInterval;	//技能冷却时间
	public int	HarmAreaType;	//技能效果伤害范围类型(1:圆形，2：矩形：3：线性)
	public int	HarmAreaRoundType;	//是否有圆范围伤害（中心点为施法者）
	public int	HarmTarType;	//伤害类型，1-发起者指定目标，2-全图
	public int	HarmRadius;	//伤害半径(1-塔位半格)
	public int	HarmSpecLimit;	//指向压制限制，-1-无限，0-所有指向性伤害
	public int	HarmNum;	//伤害数量
	public int	HarmTotalNum;	//伤害总人数
	public int	HarmTarIgnoreFlag;	//伤害目标无视标记
	public int	AddBuff;	//附加BUFFID
	public int	HarmRate;	//伤害率
	public int	SummonId;	//召唤类型
	public int	SummonNum;	//召唤数量
	public int	SummonRRate;	//召唤随机范围
	public string	SummonPos;	//召唤位置，召唤位置与召唤发起者所在位置的偏移
	public string	SummonPos2;	//第二次召唤位置，召唤位置与召唤发起者所在位置的偏移
	public int	FendRange;	//击飞法术效果(范围)
	public int	AddPower;	//增加战意法术效果
	public int	SkillTimesFunc;	//SkillTimes值函数
	public string	BornEffect;	//技能施放特效
	public string	MagicHitEffect;	//魔法体命中特效
	public string	ProjectileHitEffect;	//投射物命中特效
	public string	BeHitEffect;	//受击特效_和其他的技能特效区分开来
	public string	AtkEffect;	//攻击特效_地面水波纹
	public bool	IsAtkAction;	//是否有攻击动作_（根据有没有战意值来判断）
	public float	ProjectileHeigh;	//投射物挂点高度（用魔法飞行的方式发射（近战类））
	public int	ProjectileRadiu;	//投射物挂点半径
	public string	ProjectilePos;	//投射物挂点位置，对应Bip001下挂点
	public bool	ScaleBeHitEffect;	//是否进行受击特效缩放
	public int	SkillSoundID;	//技能释放音效
	public int	ScreenShaking;	//是否震屏

	/// <summary>
	/// Copies each field by hand into a new record. Every field is an int, float, bool or immutable
	/// string, so the copy shares nothing changeable with the original.
	/// </summary>
	public TD_SkillData Clone()
	{
		// A field added to the class must also be added here, or the copy keeps that field's
		// default value.
		TD_SkillData TD_SkillData_ = new TD_SkillData();
		TD_SkillData_.ShowPosition = this.ShowPosition;	// 是否显示坐标点
		TD_SkillData_.ID = this.ID;	//技能ID
		TD_SkillData_.desc = this.desc;	//技能描述
		TD_SkillData_.UseType = this.UseType;	//技能使用模式
		TD_SkillData_.TarFriendType = this.TarFriendType;	//目标友敌
		TD_SkillData_.PreTimeLen = this.PreTimeLen;	//施法前摇时间(动作前、动作过程和动作后统称为前摇)
		TD_SkillData_.FlySpeed = this.FlySpeed;	//魔法体飞行速度(毫秒/格）
		TD_SkillData_.SkillType = this.SkillType;	//技能大类型
		TD_SkillData_.SkillTimes = this.SkillTimes;	//技能效果生效次数
		TD_SkillData_.SkillInterval = this.SkillInterval;	//技能冷却时间
		TD_SkillData_.HarmAreaType = this.HarmAreaType;	//技能效果伤害范围类型
		TD_SkillData_.HarmAreaRoundType = this.HarmAreaRoundType;	//是否有圆范围伤害（中心点为施法者）
		TD_SkillData_.HarmTarType = this.HarmTarType;	//伤害类型，1-发起者指定目标，2-全图
		TD_SkillData_.HarmRadius = this.HarmRadius;	//伤害半径(1-塔位半格)
		TD_SkillData_.HarmSpecLimit = this.HarmSpecLimit;	//指向压制限制，-1-无限，0-所有指向性伤害
		TD_SkillData_.HarmNum = this.HarmNum;	//伤害数量
		TD_SkillData_.HarmTotalNum = this.HarmTotalNum;	//伤害总人数
		TD_SkillData_.HarmTarIgnoreFlag = this.HarmTarIgnoreFlag;	//伤害目标无视标记
		TD_SkillData_.AddBuff = this.AddBuff;	//附加BUFFID
		TD_SkillData_.HarmRate = this.HarmRate;	//伤害率
		TD_SkillData_.SummonId = this.SummonId;	//召唤类型
		TD_SkillData_.SummonNum = this.SummonNum;	//召唤数量
		TD_SkillData_.SummonRRate = this.SummonRRate;	//召唤随机范围
		TD_SkillData_.SummonPos = this.SummonPos;	//召唤位置，召唤位置与召唤发起者所在位置的偏移
		TD_SkillData_.SummonPos2 = this.SummonPos2;	//第二次召唤位置，召唤位置与召唤发起者所在位置的偏移
		TD_SkillData_.FendRange = this.FendRange;	//击飞法术效果(范围)
		TD_SkillData_.AddPower = this.AddPower;	//增加战意法术效果
		TD_SkillData_.SkillTimesFunc = this.SkillTimesFunc;	//SkillTimes值函数
		TD_SkillData_.BornEffect = this.BornEffect;	//技能施放特效
		TD_SkillData_.MagicHitEffect = this.MagicHitEffect;	//魔法体命中特效
		TD_SkillData_.ProjectileHitEffect = this.ProjectileHitEffect;	//投射物命中特效
		TD_SkillData_.BeHitEffect = this.BeHitEffect;	//受击特效_和其他的技能特效区分开来
		TD_SkillData_.AtkEffect = this.AtkEffect;	//攻击特效_地面水波纹
		TD_SkillData_.IsAtkAction = this.IsAtkAction;	//是否有攻击动作_（根据有没有战意值来判断）
		TD_SkillData_.ProjectileHeigh = this.ProjectileHeigh;	//投射物挂点高度（用魔法飞行的方式发射（近战类））
		TD_SkillData_.ProjectileRadiu = this.ProjectileRadiu;	//投射物挂点半径
		TD_SkillData_.ProjectilePos = this.ProjectilePos;	//投射物挂点位置，对应Bip001下挂点
		TD_SkillData_.ScaleBeHitEffect = this.ScaleBeHitEffect;	//是否进行受击特效缩放
		TD_SkillData_.SkillSoundID = this.SkillSoundID;	//技能释放音效
		TD_SkillData_.ScreenShaking = this.ScreenShaking;	//是否震屏
		return TD_SkillData_;
	}
}

public class TD_SkillDataManage : DataManageBase
{
	private static TD_SkillDataManage instance;
	public int Count;
	/// <summary>
	/// Filled by Unity serialization from the prefab; this is the list Show indexes.
	/// </summary>
	public List<TD_SkillData> TD_SkillDataList=new List<TD_SkillData>();
	
	/// <summary>
	/// Static, so it is shared by all instances and stays filled even if instance is replaced.
	/// </summary>
	private static Dictionary<int, TD_SkillData> TD_SkillDatasDictionary = new Dictionary<int, TD_SkillData>();
	public static TD_SkillDataManage Instance
	{
		get
		{
			if (instance == null)
			{
				// Show reads instance straight after this call, so the load must have set it
				// through the ref argument.
				GameTools.LoadPrefab<TD_SkillDataManage>("Prefab/DataManage/TD_SkillDataManagePrefab", "TD_SkillDataManagePrefab", ref instance, true);
				Show ();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Assigning a new list here does not re-index, so GetTD_SkillData keeps returning the records
	/// indexed at first load.
	/// </summary>
	public List<TD_SkillData> List
	{
		get
		{
			return this.TD_SkillDataList;
		}
		set
		{
			this.TD_SkillDataList = value;
		}
	}
	
	public TD_SkillData GetTD_SkillData(int id)
	{
		// Lookup example: GetTD_SkillData(5) returns the record whose ID was 5 when Show ran, or
		// logs and returns null.
		if(TD_SkillDatasDictionary.ContainsKey(id))	
		{
			return TD_SkillDatasDictionary[id];	
		}
		GameLog.Log (GameLog.GameLogType.ERROR, "TD_SkillDataManage::GetTD_SkillData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		// Indexing is skipped once the dictionary holds entries; an empty list leaves it empty.
		if(TD_SkillDatasDictionary.Count<=0)
		{
			foreach (var t in instance.TD_SkillDataList)
			{
				// A duplicate ID makes Add throw and leaves the dictionary only partly filled.
				TD_SkillDatasDictionary.Add(t.ID, t);
			}			
		}
	}
	
}
