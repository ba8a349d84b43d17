/*
 * Simulates projectiles that fly from an attacker's fire position toward a tracked target and
 * apply damage on arrival. Each ProjectileAI runs a state machine (START, MOVE, HIT, DESTROY, then
 * NONE) and changes state at most once per Update call. ProjectileAIManage creates projectiles
 * with increasing IDs, updates each of them once per frame and removes those whose CanDel reports
 * true. The display is notified through ReflectManager on creation and again on the hit, and
 * DamageManage applies damage one Update after the hit is detected.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProjectileAI
{
	private int _ID;
	private string _prefabName;
	private Vector3 TargetPos = Vector3.zero;
	public float Speed = 1f;
	public float Range;
	public float YVelocity;
	public Vector3 Postion;
	public Vector3 Scale;
	public Quaternion Angle;
	private Vector3 InitMyPosition;
	private DamagerInfo DamageInfo;
	private UBaseData TargetData;
	private Vector3 TargetBeHitPos = Vector3.zero;
	private float _elapsedTime;
	private int _skillID;
	private TD_SkillData _mTDSkillData;
	private ProjectileState State;
	public AudioSource Sound;
	private enum ProjectileState
	{
		NONE,
		START,
		MOVE,
		HIT,
		DESTROY
	}
	public ProjectileAI (int id,
		                 string prefabName,
		                ProjectileFireInfo fireInfo,
		                DamagerInfo damageInfo,
		                UBaseData targetData,
		                int skillID)
	{
		this._ID = id;
		this._prefabName = prefabName;
		this._skillID = skillID;
		InitMyPosition = new Vector3(fireInfo.Pos.x, fireInfo.Pos.y, fireInfo.Pos.z);
		Postion = new Vector3(fireInfo.Pos.x, fireInfo.Pos.y, fireInfo.Pos.z);
		// _skillID is assigned above first because Speed and YVelocity read TDSkillData, which
		// looks the skill up by that ID.
		Speed = MapPositionManager.Instance.ServerSpeedToMapSpeed(TDSkillData.FlySpeed);
		// The hit test compares distance against the target's body radius, so larger targets are
		// hit from farther away.
		Range = targetData.BodyRadiu;
		YVelocity = TDSkillData.ProjectileHeigh;
		Scale = Vector3.one;
		Angle = Quaternion.identity;
		DamageInfo = damageInfo;
		TargetData = targetData;
		TargetPos = TargetData.Position;
		// TargetBeHitPos is captured once, and its y is the landing height used by GetYPosition,
		// while TargetPos is refreshed on each MOVE update.
		TargetBeHitPos = TargetData.BeHitPos;
		this.State = ProjectileState.START;
		
		
		ReflectManager.Invoke<BattleManagerDisplayAPI>(
			BattleManagerDisplayFunName.CreateProjectile, 
			this
		);
	}

	public int ID{
		get{
			return _ID;
		}
	}

	public string PrefabName{
		get{
			return _prefabName;
		}
	}
	public int SkillID
	{
		get { return _skillID; }
	}
	public TD_SkillData TDSkillData
	{
		get
		{


			// Caches the skill row. With skill ID 0 it returns null, and a lookup that returns
			// null is retried on the next access.
			if (_skillID != 0 && _mTDSkillData == null)
			{
				_mTDSkillData = TD_SkillDataManage.Instance.GetTD_SkillData(_skillID);
			}

			return _mTDSkillData;
		}
	}
	public bool CanDel ()
	{
		return (this.State == ProjectileState.NONE);
	}

	public void Update ()
	{
		switch (this.State) 
		{
		case ProjectileState.START:
			UpdateStart();
			break;
		case ProjectileState.MOVE:
			UpdatePosition();
			break;
		case ProjectileState.HIT:
			UpdateHit();
			break;
		case ProjectileState.DESTROY:
			UpdateDestroy();
			break;
		default:
			break;
		}
	}

	private void UpdateStart ()
	{
		if(IsStartEffectStop())
		{
			this.State = ProjectileState.MOVE;
		}
	}
	
	/// <summary>
	/// Returns true, so START changes to MOVE and DESTROY to NONE on the next Update after entering
	/// them.
	/// </summary>
	private bool IsStartEffectStop ()
	{
		bool result = true;
		return result;
	}

	private void UpdatePosition ()
	{
		if (TargetData!=null)
		{
			TargetPos = TargetData.Position;
		}
		// With no positive speed the projectile never moves and only hits once the target comes
		// within Range in full 3D distance.
		if( Speed <= 0 )
		{
			if(IsInRange(Range))
			{
				OnHit();
			}
		}
		else
		{
			// Movement runs on the XZ plane. When YVelocity is not positive the height stays 0;
			// otherwise GetYPosition supplies it.
			Vector3 nowSelfPostion = new Vector3(this.Postion.x, 0, this.Postion.z);
			Vector3 targetPos = new Vector3(TargetPos.x, 0, TargetPos.z);
			Vector3 newPosition = Vector3.MoveTowards(nowSelfPostion, targetPos, this.Speed * Time.deltaTime);
			if (YVelocity > 0)
			{
				newPosition.y = GetYPosition();
			}
			this.Postion = newPosition;

			// The hit test uses planar distance to the target, so the arc's height does not delay
			// a hit.
			Vector3 newSelfPostion = new Vector3(this.Postion.x, 0, this.Postion.z);

			//最洗子弹的距离计算必须要根据目标距离来算。
			if((targetPos - newSelfPostion).sqrMagnitude <= Range * Range)
			{
				OnHit ();
			}
			else
			{
				// Facing follows the step just taken, and a zero step keeps the previous rotation
				// because LookRotation needs a non-zero direction.
				Vector3 newDirection = newSelfPostion - nowSelfPostion;
				if (newDirection != Vector3.zero)
				{
					Angle = Quaternion.LookRotation( newDirection);
				}
			}
		}


	}
	private bool IsInRange(float range)
	{
		float length = (Postion - TargetPos).sqrMagnitude;
		if (length <= range*range)          
		{                                   
			return true;                    
		}                                   
		return false; 
	}
	/// <summary>
	/// Height follows y(t) = y0 + V·t − (V·T − (h − y0))/T²·t². Here T is the planar distance from
	/// the launch point to the target divided by Speed, and h is the target's hit height, so y(T)
	/// equals h. Example: y0 = 1, V = 4, T = 2, h = 1 gives coefficient 2, height 3 at t = 1 and
	/// height 1 at t = 2. T is recomputed on each call, so a moving target reshapes the arc.
	/// </summary>
	private float GetYPosition ()
	{
		float result = 0f;

		Vector3 MyPositionOnPlane = new Vector3(InitMyPosition.x, 0, InitMyPosition.z);
		Vector3 TargetPositionOnPlane = new Vector3(TargetPos.x, 0, TargetPos.z);
		float distance2D = (TargetPositionOnPlane - MyPositionOnPlane).magnitude;
		float flyTime = distance2D / Speed;

		float targetHight = TargetBeHitPos.y;

		_elapsedTime += Time.deltaTime;

		result = InitMyPosition.y + (YVelocity * _elapsedTime - (YVelocity * flyTime - (targetHight - InitMyPosition.y)) / (flyTime * flyTime) * _elapsedTime * _elapsedTime);

		return result;
	}
	
	/// <summary>
	/// Tells the display to remove the projectile's visual. Damage waits for the HIT update.
	/// </summary>
	private void OnHit ()
	{
		ReflectManager.Invoke<BattleManagerDisplayAPI>(
			BattleManagerDisplayFunName.DelProjectile,
			this);
		this.State = ProjectileState.HIT;
	}
	
	/// <summary>
	/// A living target takes damage and a hit reaction, and a building target's AI is also told to
	/// Die. In the BeiKaoShang battle type a summon is triggered as well. A dead target still gets
	/// the damage call but nothing else, and without target data the damage is applied at the last
	/// tracked position.
	/// </summary>
	private void UpdateHit ()
	{
		if (TargetData != null)
		{
			if( TargetData.IsDie() == false)
			{
				DamageManage.Damage(DamageInfo,
				                    TargetData,
				                    TargetData.Position,
				                    1);
				ReflectManager.Invoke<UCommonDisplayAPI>(
					UCommonDisplayFunName.BeHit, 
					TargetData.ID, _skillID
					);
				
				if(TargetData.TDUnitData!=null && TargetData.TDUnitData.Type == (int)UnitType.Building)
				{
					UBaseAI bai = Singleton<UAIManage>.Instance.GetUAI(TargetData.ID);
					if(bai!=null)
						bai.Die();
				}

				if (BattleManager.BType == BattleType.BeiKaoShang)
				{
					UnitSkillManage.ProjectileSummon(TargetData, _skillID);
				}
			}
			else
			{
				DamageManage.Damage(DamageInfo,
				                    TargetData,
				                    TargetData.Position,
				                    1);
			}	
		}
		else
		{
				
			DamageManage.Damage(DamageInfo, 
			                    null,
			                    TargetPos,
			                    1);
		}


		this.State = ProjectileState.DESTROY;
	}
	
	private void UpdateDestroy ()
	{
		if(IsStartEffectStop())
		{
			this.State = ProjectileState.NONE;
		}
	}
}


public class ProjectileAIManage : Singleton<ProjectileAIManage>
{
	private int CountID = 0;
	private Dictionary<int, ProjectileAI> ProjectileAIDictionary = new Dictionary<int, ProjectileAI>();
	private List<int> delID = new List<int>();
	public ProjectileAIManage ()
	{

	}
	
	public bool AddProjectileAI (ProjectileAI ai)
	{
		bool Sucess = false;
		
		if (ai != null)
		{
			if (!ProjectileAIDictionary.ContainsKey(ai.ID))
			{
				Sucess = true;
				ProjectileAIDictionary.Add(ai.ID, ai);
			}
		}
		
		return Sucess;
	}
	
	public ProjectileAI GetProjectileAI (int id)
	{
		ProjectileAI result = null;
		ProjectileAIDictionary.TryGetValue(id, out result);
		return result;
	}

	/// <summary>
	/// Returns without creating anything when the prefab name is empty or the attacker or target is
	/// null. A null damageData gives a projectile whose DamageInfo is null.
	/// </summary>
	public void CreateProjectile (string prefabName,
		                         UBaseData atkUnitData,
		                          UBaseData damageData,
		                         UBaseData targetData,
		                          int skillID)
	{	if (string.IsNullOrEmpty(prefabName)) { return; }
		if (atkUnitData == null) {return;}
		if (targetData == null) {return;}
		
		ProjectileFireInfo FireInfo;
		FireInfo.ID = atkUnitData.ID;
		FireInfo.Pos = atkUnitData.FirePos;

		DamagerInfo DamageInfo = null;
		if (damageData != null)
		{
			DamageInfo = new DamagerInfo ();
			DamageInfo.ID = damageData.ID;
			DamageInfo.Player = damageData.Player;
			DamageInfo.SkillID = damageData.SkillID;
			DamageInfo.Damage = damageData.TDUnitData.Damage;
			DamageInfo.Type = damageData.TDUnitData.Type;
			DamageInfo.TarType = damageData.TDUnitData.TarType;
			DamageInfo.Pos = damageData.Position;
			DamageInfo.DamageCount = 0;
		}

		CreateProjectile(prefabName,
		                 FireInfo,
		                 DamageInfo,
		                 targetData,
		                 skillID);
	}	                


	private void CreateProjectile (string prefabName,
		                         ProjectileFireInfo fireInfo,
		                         DamagerInfo damageInfo,
		                         UBaseData targetData,
		                          int skillID)
	{	                           
		// CountID is pre-incremented, so IDs start at 1. Clear does not reset it.
		ProjectileAI ai = new ProjectileAI(++CountID, 
		                                   prefabName, 
		                                fireInfo,
		                                damageInfo,
		                                targetData,
		                                   skillID);
	
		AddProjectileAI(ai);
	}
	
	public void Update ()
	{
		// IDs to remove are gathered in delID and removed after the loop, because removing from a
		// Dictionary during foreach throws InvalidOperationException.
		foreach (KeyValuePair<int, ProjectileAI> iter in ProjectileAIDictionary)
		{
			iter.Value.Update();

			if (iter.Value.CanDel())
			{
				delID.Add(iter.Key);
			}
		}

		int length = delID.Count;
		if (length > 0)
		{
			for (int i = 0; i < length; i++)
			{
				ProjectileAIDictionary.Remove(delID[i]);
			}
			delID.Clear();
		}
	}

	public void Clear ()
	{
		ProjectileAIDictionary.Clear();
		delID.Clear();
	}
}
