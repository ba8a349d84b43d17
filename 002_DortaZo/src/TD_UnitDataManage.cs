/*
 * Defines the unit record and its table manager. The first read of TD_UnitDataManage.Instance
 * loads the manager prefab. Show then builds a static dictionary from TD_UnitDataList keyed by Id,
 * and GetTD_UnitData answers lookups from it, logging and returning null for an unknown id.
 * Records are shared, so a caller that modifies one should work on a Clone. The dictionary is
 * filled only while empty and the List setter never touches it, so later list changes do not
 * affect lookups.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable so Unity keeps the records inside the manager prefab's list.
/// </summary>
[System.Serializable]
public class TD_UnitData
{
	[HideInInspector]
	public bool ShowPosition; 	// 是否显示坐标点
	/// <summary>
	/// The key that Show indexes by; it is named Id here, where the other tables use ID.
	/// </summary>
	public int	Id;	//ID
	public int	Lv;	//key等级
	public string	Desc;	//描述
	public int	Type;	//单位类型
	public int	Borntime;	//诞生时间
	public int	HP;	//血量
	public int	ShieldHP;	//护盾血量
	public int	Duration;	//存在时间
	public int	SearchRadiu;	//索敌范围
	/// <summary>
	/// Raw text; nothing in this class parses it.
	/// </summary>
	public string	Area;	//区域范围_（用于判定并设置角色初始位置，例：1,-2）
	public int	TarType;	//敌方优先方式
	public int	MovType;	//移动方式
	public int	Speed;	//移动速度
	public int	Damage;	//攻击力
	public int	SkillId1;	//技能ID_1
	public int	SkillCd1;	//技能CD_1
	public int	SkillId2;	//技能ID_2
	public int	SkillCd2;	//技能CD_2
	public int	DieSkillId;	//死亡技能
	public int	Range;	//攻击范围
	public int	MinRange;	//最小攻击范围_用于投射物
	public int	Model;	//模型ID
	public int	ModelScale;	//模型大小百分比
	public int	BodyRadiu;	//碰撞半径
	public int	Mass;	//质量
	public int	SpecFightType;	//战意特殊规则
	public int	SwitchToFightTime;	//切换状态时间
	public int	IsBornRunSkillCD;	//是否技能直接冷却
	public int	PathFindType;	//寻路类型（0=A*寻路，1=垂直向下寻路，2=直线往前寻路）
	public int	IsJumpType;	//是否飞行（是否可以无视地形）
	/// <summary>
	/// These Event* fields are stored as unparsed strings; this class only keeps and copies them.
	/// </summary>
	public string	EventCastTypes;	//触发方式列表（0走位1近战技能2远程技能3能量为0）
	public string	EventBornPosAry;	//触发点位置
	public string	EventDurationRange;	//持续时间
	public int	EventIsMove;	//移动速度0-正常，1-拉根(还有技能，可以位移)，2-眩晕(有技能，不可以位移)
	public string	EventRandPosAry;	//随机偏移列表（113）
	public string	EventSpeedRange;	//事件移动速度（11）
	public string	EventIntervalRandRange;	//事件触发间隔（13）
	public int	MagicDamageRate;	//法术伤害比
	public int	FightBackRate;	//受击反震比
	public int	FightBackType;	//受击反震类型(1=普通反震，2=法术反震）
	public string	FightBackEffect;	//受击反震特效(暂无)
	public int	UnitSoundID;	//语音
	public string	BirthEffect;	//出生特效
	public int	Shadow;	//阴影类型(0=无，1=椭圆，2=菱形）

	/// <summary>
	/// Copies each field into a new record. Every field is a value type or an immutable string, so
	/// the copy shares nothing changeable with the original.
	/// </summary>
	public TD_UnitData Clone()
	{
		// A newly added field must be copied here too, or the clone keeps that field's default
		// value.
		TD_UnitData TD_UnitData_ = new TD_UnitData();
		TD_UnitData_.ShowPosition = this.ShowPosition;	// 是否显示坐标点
		TD_UnitData_.Id = this.Id;	//ID
		TD_UnitData_.Lv = this.Lv;	//key等级
		TD_UnitData_.Desc = this.Desc;	//描述
		TD_UnitData_.Type = this.Type;	//单位类型
		TD_UnitData_.Borntime = this.Borntime;	//诞生时间
		TD_UnitData_.HP = this.HP;	//血量
		TD_UnitData_.ShieldHP = this.ShieldHP;	//护盾血量
		TD_UnitData_.Duration = this.Duration;	//存在时间
		TD_UnitData_.SearchRadiu = this.SearchRadiu;	//索敌范围
		TD_UnitData_.Area = this.Area;	//区域范围_（用于判定并设置角色初始位置，例：1,-2）
		TD_UnitData_.TarType = this.TarType;	//敌方优先方式
		TD_UnitData_.MovType = this.MovType;	//移动方式
		TD_UnitData_.Speed = this.Speed;	//移动速度
		TD_UnitData_.Damage = this.Damage;	//攻击力
		TD_UnitData_.SkillId1 = this.SkillId1;	//技能ID_1
		TD_UnitData_.SkillCd1 = this.SkillCd1;	//技能CD_1
		TD_UnitData_.SkillId2 = this.SkillId2;	//技能ID_2
		TD_UnitData_.SkillCd2 = this.SkillCd2;	//技能CD_2
		TD_UnitData_.DieSkillId = this.DieSkillId;	//死亡技能
		TD_UnitData_.Range = this.Range;	//攻击范围
		TD_UnitData_.MinRange = this.MinRange;	//最小攻击范围_用于投射物
		TD_UnitData_.Model = this.Model;	//模型ID
		TD_UnitData_.ModelScale = this.ModelScale;	//模型大小百分比
		TD_UnitData_.BodyRadiu = this.BodyRadiu;	//碰撞半径
		TD_UnitData_.Mass = this.Mass;	//质量
		TD_UnitData_.SpecFightType = this.SpecFightType;	//战意特殊规则
		TD_UnitData_.SwitchToFightTime = this.SwitchToFightTime;	//切换状态时间
		TD_UnitData_.IsBornRunSkillCD = this.IsBornRunSkillCD;	//是否技能直接冷却
		TD_UnitData_.PathFindType = this.PathFindType;	//寻路类型
		TD_UnitData_.IsJumpType = this.IsJumpType;	//是否飞行
		TD_UnitData_.EventCastTypes = this.EventCastTypes;	//触发方式列表
		TD_UnitData_.EventBornPosAry = this.EventBornPosAry;	//触发点位置
		TD_UnitData_.EventDurationRange = this.EventDurationRange;	//持续时间
		TD_UnitData_.EventIsMove = this.EventIsMove;	//移动速度0-正常
		TD_UnitData_.EventRandPosAry = this.EventRandPosAry;	//随机偏移列表
		TD_UnitData_.EventSpeedRange = this.EventSpeedRange;	//事件移动速度
		TD_UnitData_.EventIntervalRandRange = this.EventIntervalRandRange;	//事件触发间隔
		TD_UnitData_.MagicDamageRate = this.MagicDamageRate;	//法术伤害比
		TD_UnitData_.FightBackRate = this.FightBackRate;	//受击反震比
		TD_UnitData_.FightBackType = this.FightBackType;	//受击反震类型
		TD_UnitData_.FightBackEffect = this.FightBackEffect;	//受击反震特效
		TD_UnitData_.UnitSoundID = this.UnitSoundID;	//语音
		TD_UnitData_.BirthEffect = this.BirthEffect;	//出生特效
		TD_UnitData_.Shadow = this.Shadow;	//阴影类型
		return TD_UnitData_;
	}
}

public class TD_UnitDataManage : DataManageBase
{
	private static TD_UnitDataManage instance;
	public int Count;
	public List<TD_UnitData> TD_UnitDataList=new List<TD_UnitData>();
	
	/// <summary>
	/// Static and shared by all instances; it stays filled even if instance is replaced.
	/// </summary>
	private static Dictionary<int, TD_UnitData> TD_UnitDatasDictionary = new Dictionary<int, TD_UnitData>();
	public static TD_UnitDataManage Instance
	{
		get
		{
			if (instance == null)
			{
				// Show reads instance straight after this call, so the load must have set it
				// through the ref argument.
				GameTools.LoadPrefab<TD_UnitDataManage>("Prefab/DataManage/TD_UnitDataManagePrefab", "TD_UnitDataManagePrefab", ref instance, true);
				Show ();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Assigning a new list here does not re-index, so GetTD_UnitData keeps returning the records
	/// indexed at first load.
	/// </summary>
	public List<TD_UnitData> List
	{
		get
		{
			return this.TD_UnitDataList;
		}
		set
		{
			this.TD_UnitDataList = value;
		}
	}
	
	public TD_UnitData GetTD_UnitData(int id)
	{
		// Example: with records of Id 1001 and 1002 loaded, GetTD_UnitData(1003) logs an error and
		// returns null.
		if(TD_UnitDatasDictionary.ContainsKey(id))	
		{
			return TD_UnitDatasDictionary[id];	
		}
		GameLog.Log (GameLog.GameLogType.ERROR, "TD_UnitDataManage::GetTD_UnitData() data not exist id=" + id);
		return null;
	}
	
	private static void Show()
	{
		// Indexing is skipped once the dictionary holds entries; an empty list leaves it empty.
		if(TD_UnitDatasDictionary.Count<=0)
		{
			foreach (var t in instance.TD_UnitDataList)
			{
				// Two records with the same Id make Add throw, which leaves the dictionary only
				// partly filled.
				TD_UnitDatasDictionary.Add(t.Id, t);
			}			
		}
	}
	
}
