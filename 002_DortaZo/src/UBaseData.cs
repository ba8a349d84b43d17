/*
 * Stores a battle unit's runtime state: owner, position, queued movement targets, HP with an
 * optional shield, and cached table rows for unit and model data. HP above MaxHP counts as shield,
 * and HPRate, ShieldVal, ShieldRate and Damage all follow that rule.
 */
using UnityEngine;
using System.Collections.Generic;


public class UBaseData {
	public int ID;
    public bool IfSummon;

    public int Mark;

    public float MoveSpeed;

    public int CollisionBuildingNum;


	public PlayerTypeName Player = PlayerTypeName.Player_A;
	public static PlayerTypeName[] EnemyTypeConfig = new PlayerTypeName[]
	{  
			PlayerTypeName.None,
			PlayerTypeName.Player_B, 
			PlayerTypeName.Player_A
	};
	/// <summary>
	/// Indexes EnemyTypeConfig by the enum's integer value: 0 gives None, 1 gives Player_B and 2
	/// gives Player_A. Any other value throws IndexOutOfRangeException.
	/// </summary>
	public static PlayerTypeName EnemType(PlayerTypeName player) {return EnemyTypeConfig[(int)player];}
	public BattlePlayerData PlayerData
	{
		get { return Singleton<BattlePlayerManage>.Instance.GetPlayerData(Player); }
	}
	public bool IsSelfPlayerType { 
		get { return Player == Singleton<BattlePlayerManage>.Instance.SelfPlayerType; } 
	}
    public int TargetID;     //追踪的对象
    public int SkillID;      //技能ID
    public int UnitDataID;   //职业ID
	private TD_UnitData _mTDUnitData;
	public TD_UnitData TDUnitData
	{
		get 
		{
			if (UnitDataID != 0 && _mTDUnitData == null)
			{
				_mTDUnitData = TD_UnitDataManage.Instance.GetTD_UnitData(UnitDataID);
			}

			return _mTDUnitData;
		}
	}
	private float _mBodyRadiu;
	public float BodyRadiu
	{
		get
		{
			// Zero marks the radius as not yet converted, so a table radius that converts to 0 is
			// looked up again on every call.
			if (_mBodyRadiu == 0 && TDUnitData != null)
			{
				_mBodyRadiu = Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(TDUnitData.BodyRadiu);
			}
			return _mBodyRadiu;
		}
	}
	public int ModelID
	{
		get
		{
			int result = 0;
			if (TDUnitData!=null)
			      result=TDUnitData.Model;
			return result;
		}
	}
	private TD_ModelData _mData;
	public TD_ModelData MData
	{
		get
		{
			if (ModelID != 0 && _mData == null)
			{
				_mData = TD_ModelDataManage.Instance.GetTD_ModelData(ModelID);
				
			}
			
			return _mData;
		}
	}

	private UnitState _state;
	public UnitState State
	{
		get { return _state; }
	}
	public void SetState(UnitState state)
	{
		_state = state;
	}

	public UnitMoveState MoveState;

    public Vector3 Position;
    public Vector3 Scale;
    public Quaternion Angle;

    public float TempDistance;

	public int MaxShield;

    public bool Charge;

    public bool Enable = true;

	public Vector3 StreeringForce = Vector3.zero;
	public Vector3 Ahead = Vector3.zero; 
	public Vector3 Ahead2 = Vector3.zero; 

	protected List<Vector3> TargetPostion = new List<Vector3>();

	public string MapID = string.Empty; //放置的位置
	public Vector3 CardPos = Vector3.zero;
	public Vector3 FirePos = Vector3.zero;
	public Vector3 BeHitPos = Vector3.zero;

	private List<UBaseData> DamageDataList = new List<UBaseData>(); 
	private int HP = 100;
	public int MaxHP = 100;

	public bool Move = true;             //是否可移动
	public bool Attack = true;           //是否可攻击

    public float RunRate = 1;
    public float AttackRate = 1;

    public Dictionary<int, UnitBuffData> UnitBuffDataDictionary = new Dictionary<int, UnitBuffData>();
    public Dictionary<int, int> GroupDictionary = new Dictionary<int, int>();


	public void AddNewTargetPostion (Vector3 pos)
	{
		// Replaces all queued target positions with the single given one.
		ClearTargetPostion();
		
		TargetPostion.Add(pos);
	}
	
	public void InsertTargetPostion (int index, Vector3 pos)
	{
		TargetPostion.Insert(index, pos);
	}

	public void ClearTargetPostion ()
	{
		TargetPostion.Clear();
	}

	public void RemoveTargetPostion (int index)
	{
		TargetPostion.RemoveAt(index);
	}

	public Vector3 GetFirstTargetPostion ()
	{
		// Returns Vector3.zero when no target position is queued.
		if (TargetPostion.Count > 0)
		{
			return TargetPostion[0];
		}
		return Vector3.zero;
	}

	public int GetTargetPostioncount()
	{
		return TargetPostion.Count;
	}

	public virtual bool CanAttack(int tarType)
	{
		return false;
	}

	public virtual bool IsFly()
	{
		return false;
	}
	public void AddDamageData (UBaseData data)
	{
		if (data != null)
		{
			DamageDataList.Add(data);
		}
	}
	
	public List<UBaseData> GetDamageDataList ()
	{
		return DamageDataList;
	}
	
	public void ClearDamageDataList ()
	{
		DamageDataList.Clear();
	}
	
	public float HPRate 
	{
		get
		{ 
			if (MaxHP <= 0) 
			{
				return 0;
			} 
			// HP above MaxHP is shield, so the rate is capped at 1; for example, HP 130 of 100
			// gives 1.
			return HP<MaxHP?(float)HP / (float)MaxHP:1;
		}
	}
	
	public int ShieldVal 
	{
		get
		{ 
			// Shield is whatever HP exceeds MaxHP; for example, HP 130 with MaxHP 100 gives 30.
			int shield = HP-MaxHP;
			return shield < 0? 0:shield; 
		}
	}
	  
	public float ShieldRate 
	{
		get
		{
			if (MaxShield <= 0) 
			{
				return 0;
			}
			
			return (float)ShieldVal / (float)MaxShield;
		}
	}
	
	public bool IsDie ()
	{
		return HP <= 0;
	}
	
	public int GetHp()
	{
		return HP;
	}
	
	public void SetHp (int hp)
	{
		HP = hp;
	}
	
	public void Damage (int damage)
	{
		// Zero damage is ignored. When HP is at or below MaxHP, the result is clamped to MaxHP, so
		// healing cannot create shield; only SetHp can raise HP above MaxHP.
		if (damage != 0) 
		{
			int newHp = HP - damage; 
			if (MaxShield > 0)
			{
				if(HP<=MaxHP)
				{
					HP = newHp <= MaxHP ? newHp : MaxHP;
				}else
				{
					// With shield present, only positive damage applies. With MaxHP 100 and HP 130
					// (shield 30), 20 damage leaves HP 110, but 40 damage leaves HP 100 and the 10
					// past the shield is dropped. Negative damage leaves HP unchanged.
					if(damage>0)
					{
						if(ShieldVal>0 && ShieldVal<damage)
						{
							HP = MaxHP;
						}else
						{
							HP = newHp;
						}
					}
				}
			}else
			{
				HP = newHp <= MaxHP ? newHp : MaxHP;
			}
		}
	}
}
