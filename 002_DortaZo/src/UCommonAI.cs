/*
 * Drives one battle unit frame by frame as a state machine. Update dispatches on the state stored
 * in UCommonData to a per-state method, and SetAIState changes that state and, by default, tells
 * the display layer through ReflectManager. Targeting, movement along a waypoint list, steering,
 * jumping and skill triggering run fully only in SINGLE battles; in PVP and REC the unit mostly
 * moves toward waypoints. Damage, fight-back, a timed life drain and death bookkeeping (egg
 * counts, waking the main tower, ending the battle) are also handled here. The unit's data object
 * is shared with UDataManage, BattleMapDataManage and the skill and buff managers, which read and
 * change it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UCommonAI : UBaseAI
{
    /// <summary>
    /// Cap for the stored steering force before DoStreeringForce applies it.
    /// </summary>
    private const float MaxStreeringForce = 1f;
    /// <summary>
    /// Distance ahead along Velocity at which obstacles are probed; a second probe sits at half
    /// this distance.
    /// </summary>
    private const int MAX_SEE_AHEAD = 3;
    private const float MAX_AVOID_FORCE = 1f;
    private const float MAX_FORCE = 0.4f;
    /// <summary>
    /// True while the timed life drain started by IfStartDuration is running; Die and the drain
    /// itself clear it.
    /// </summary>
    private bool StartDurationTime;
    /// <summary>
    /// Total life of the drain in seconds, after the player's living-time rate is applied.
    /// </summary>
    private float DataDurationTime;
    /// <summary>
    /// Seconds left in the landing phase of a jump; EndJumpState counts it down.
    /// </summary>
    private float CurrentEndJump;
    private UCommonData _data;
    /// <summary>
    /// Offset from the unit to its first waypoint, refreshed by the avoidance helpers before the
    /// look-ahead points are built.
    /// </summary>
    private Vector3 Velocity = Vector3.zero;
    /// <summary>
    /// Opposing player, computed once in the constructor and reused by the sight searches in
    /// MoveLogic.
    /// </summary>
    private PlayerTypeName EnemyType;
    public UnitSkillManage USkillManage;

    /// <summary>
    /// Sets up a freshly spawned unit: TargetID is 0, Borntime scaled by 0.001 becomes the active
    /// countdown (2000 gives 2), the skill and buff managers are bound to this AI, and SINGLE
    /// battles also get the attack and death skills.
    /// </summary>
    public UCommonAI(UCommonData data) : base(data)
    {
        _data = data;
        _data.TargetID = 0;
        _data.CurrentMainActiveTime = _data.TDUnitData.Borntime * 0.001f;
        EnemyType = UBaseData.EnemType(_data.Player);
        USkillManage = new UnitSkillManage(this);
        BuffMgr = new UnitBuffDataManage(this);
        if (BattleManager.BType == BattleType.SINGLE)
        {
            USkillManage.AddUnitSkill(SkillTriggerType.Attack);
            USkillManage.AddUnitSkill(SkillTriggerType.Die);
        }
        // Registers the unit on the battle map with the jump check turned off, so it cannot start
        // a jump while being created, then passes its current state to the display.
        SetBattleMap(false);
        DoState();
    }

    /// <summary>
    /// Only a king tower stays active: it keeps its cycle skill on and counts the spawn time down
    /// before going Idle; every other unit drops straight to Idle.
    /// </summary>
    protected virtual void ActiveState()
    {
        if (_data.Mark == HeroStateMark.KingTower)
        {
            USkillManage.SetUnitSkill(SkillTriggerType.Cycle, true);
            _data.CurrentMainActiveTime -= Time.deltaTime;
            if (_data.CurrentMainActiveTime <= 0)
            {
                SetAIState(UnitState.Idle);
                return;
            }
        }
        else
        {
            SetAIState(UnitState.Idle);
        }
    }

    /// <summary>
    /// Keeps an attacking unit on its spot or path while the attack skill runs, and returns it to
    /// Idle when the target dies, cannot be found or leaves the range band, so IdleState can choose
    /// again.
    /// </summary>
    protected virtual void AttackState()
    {
        // PVP still follows waypoints during an attack; SINGLE only applies the steering push.
        if (BattleManager.BType == BattleType.PVP)
            DoRun();
        else if (BattleManager.BType == BattleType.SINGLE)
            DoStreeringForce(true);
        UBaseData targetData = Singleton<UDataManage>.Instance.GetUData(_data.TargetID);
        if (targetData != null)
        {
            if (BattleManager.BType == BattleType.SINGLE)
            {
                USkillManage.Update(SkillTriggerType.Attack);
                USkillManage.Update(SkillTriggerType.Cycle);
                if (targetData.IsDie())
                {
                    USkillManage.SetUnitSkill(SkillTriggerType.Attack, false);
                    SetAIState(UnitState.Idle);
                    return;
                }

                // Distance is measured to the target's edge, so a target of radius 1 whose centre
                // is 4 away gives 3.
                float d = Vector3.Distance(_data.Position, targetData.Position);
                float dis = d - targetData.BodyRadiu;
                // Overlapping the target keeps the attack going without the range test.
                if (dis <= 0)
                    return;
                // Inside the band between MinRange and Range (both converted to map units) nothing
                // changes and the attack continues; outside it, the state is left only after the
                // current attack skill ends.
                if (dis <= Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(_data.TDUnitData.Range) &&
                    dis > Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(_data.TDUnitData.MinRange))
                {

                }
                else if (USkillManage.IsSkillEnd(SkillTriggerType.Attack))
                {
                    USkillManage.SetUnitSkill(SkillTriggerType.Attack, false);
                    SetAIState(UnitState.Idle);
                }
            }
        }
        else
        {
            // With no target found, the unit still waits for the attack skill to finish before
            // going Idle.
            if (USkillManage.IsSkillEnd(SkillTriggerType.Attack))
            {
                USkillManage.SetUnitSkill(SkillTriggerType.Attack, false);
                SetAIState(UnitState.Idle);
            }
        }
    }

    /// <summary>
    /// Switches from moving to attacking: the move-cycle skill stops and the attack skill starts.
    /// The state is set without DoState, so the display is not told of this change here.
    /// </summary>
    private void Attack()
    {
        USkillManage.SetUnitSkill(SkillTriggerType.MoveCycle, false);
        USkillManage.SetUnitSkill(SkillTriggerType.Attack, true);
        SetAIState(UnitState.Attack, false);
    }

    /// <summary>
    /// Moves like RunState but ends as soon as the charge flag is cleared; until then MoveLogic
    /// handles targeting, where a charging unit deals double damage on reaching range.
    /// </summary>
    protected virtual void ChargeState()
    {
        DoRun();
        if (!_data.Charge)
        {
            SetAIState(UnitState.Idle);
            return;
        }
        MoveLogic();
    }

    /// <summary>
    /// When the cooldown runs out, the cycle skill turns on, a SINGLE unit starts its life drain if
    /// it has one, and the unit goes Idle.
    /// </summary>
    protected virtual void CoolDownState()
    {
        _data.CurrentCoolDownTime -= Time.deltaTime;
        if (_data.CurrentCoolDownTime <= 0)
        {
            USkillManage.SetUnitSkill(SkillTriggerType.Cycle, true);
            if (BattleManager.BType == BattleType.SINGLE)
                IfStartDuration();
            SetAIState(UnitState.Idle);
        }
    }

    /// <summary>
    /// Duration is scaled by 1/1000 and by the player's living-time rate to get seconds; the
    /// per-tick drain is MaxHP divided by that, truncated. Duration 10000 with rate 1 gives 10 s,
    /// and MaxHP 500 then gives 50 damage per tick.
    /// </summary>
    private void IfStartDuration()
    {
        if (_data.TDUnitData.Duration > 0)
        {
            this.StartDurationTime = true;
            float livingTimeRate = 1f;
            if (this._data.PlayerData != null)
            {
                livingTimeRate = this._data.PlayerData.ChangeLivingTimeRate;
            }
            this.DataDurationTime = (this._data.TDUnitData.Duration / 1000f) * livingTimeRate;
            this._data.DurationHurt = (int)(this._data.MaxHP / this.DataDurationTime);
        }
    }

    /// <summary>
    /// Runs once after Die: in SINGLE it stops the attack, cycle and move-cycle triggers and starts
    /// the death skill, then moves on to Disappear.
    /// </summary>
    protected virtual void DieState()
    {
        if (BattleManager.BType == BattleType.SINGLE)
        {
            USkillManage.SetUnitSkill(SkillTriggerType.Attack, false);
            USkillManage.SetUnitSkill(SkillTriggerType.Cycle, false);
            USkillManage.SetUnitSkill(SkillTriggerType.MoveCycle, false);
            USkillManage.SetUnitSkill(SkillTriggerType.Die, true);
        }
        SetAIState(UnitState.Disappear);
    }

    /// <summary>
    /// Sets _ifDel and state None once the death skill has finished in SINGLE, or at once in other
    /// battle types.
    /// </summary>
    protected virtual void DisappearState()
    {
        if (BattleManager.BType == BattleType.SINGLE)
        {
            USkillManage.Update(SkillTriggerType.Die);
            if (USkillManage.IsSkillEnd(SkillTriggerType.Die))
            {
                _ifDel = true;
                _data.SetState(UnitState.None);
            }
        }
        else
        {
            _ifDel = true;
            _data.SetState(UnitState.None);
        }
    }

    /// <summary>
    /// Applies the life drain: each time elapsed time passes the next whole second, the unit hurts
    /// itself by DurationHurt with 0 as skill ID, so no hit effect shows. With 10 s and 50 per
    /// tick, the tenth tick at 10 s takes the last of 500 HP. The expiry check runs only on frames
    /// without a tick, and calls Die even if HP remains.
    /// </summary>
    private void DurationTime()
    {
        if (this.StartDurationTime)
        {
            this._data.CurrentDurationTime += Time.deltaTime;
            if ((this._data.MaxHP > 0) && (this._data.CurrentDurationTime >= (this._data.CurrentDurationCount + 1)))
            {
                this._data.CurrentDurationCount++;
                this.BeAttack(this, 0, this._data.DurationHurt);
                if (this._data.IsDie())
                {
                    this.StartDurationTime = false;
                    this.Die();
                }
                else
                {
                    this.BeHit(0);
                }
            }
            else if (this._data.CurrentDurationTime >= this.DataDurationTime)
            {
                this.StartDurationTime = false;
                this.Die();
            }
        }
    }

    /// <summary>
    /// After the flop timer runs out, the unit enters CoolDown with a full cooldown.
    /// </summary>
    protected virtual void FlopState()
    {
        _data.FlopTime -= Time.deltaTime;
        if (_data.FlopTime <= 0)
        {
            _data.CurrentCoolDownTime = _data.CoolDownTime;
            SetAIState(UnitState.CoolDown);
        }
    }

    /// <summary>
    /// Decision point, SINGLE only: an enemy already in attack range is attacked at once, taking
    /// the first one the search returns.
    /// </summary>
    protected virtual void IdleState()
    {
        if (BattleManager.BType == BattleType.SINGLE)
        {
            USkillManage.Update(SkillTriggerType.Cycle);
            PlayerTypeName enemyType = UBaseData.EnemType(_data.Player);
            List<UBaseData> attackUList = Singleton<UDataManage>.Instance.GetAttackRangeData(_data, enemyType);
            if (attackUList.Count > 0)
            {
                UBaseData enemyData = attackUList[0];
                _data.TargetID = enemyData.ID;
                _data.AddNewTargetPostion(enemyData.Position);
                Attack();
            }
            else
            {
                // A unit with a switch-to-fight delay waits in UnActive instead of walking;
                // UnActiveState does nothing here, so leaving that state is up to other code.
                if (_data.TDUnitData.SwitchToFightTime > 0)
                {
                    _data.CurrentActiveTime = _data.TDUnitData.SwitchToFightTime / 1000;
                    SetAIState(UnitState.UnActive);
                    return;
                }
                // Otherwise the unit asks for a new route and starts running with its move-cycle
                // skill on.
                USkillManage.SetUnitSkill(SkillTriggerType.MoveCycle, true);
                _data.MoveState = UnitMoveState.SetNavigate;
                SetAIState(UnitState.Run);
            }
        }
    }

    /// <summary>
    /// Moves along the jump path; in SINGLE, once the map allows landing, a 0.33 s landing phase
    /// starts.
    /// </summary>
    protected virtual void StartJumpState()
    {
        DoRun();
        if (BattleManager.BType == BattleType.SINGLE)
        {
            if (Singleton<BattleMapDataManage>.Instance.CanEndJump(_data))
            {
                CurrentEndJump = 0.33f;
                SetAIState(UnitState.EndJump);
            }
        }
    }

    /// <summary>
    /// Keeps moving through the landing phase, then resumes running.
    /// </summary>
    protected virtual void EndJumpState()
    {
        DoRun();
        CurrentEndJump -= Time.deltaTime;
        if (CurrentEndJump <= 0)
        {
            SetAIState(UnitState.Run);
        }
    }

    protected virtual void MoveToState()
    {
    }
    /// <summary>
    /// Switching to Charge here still lets MoveLogic run in this same frame.
    /// </summary>
    protected virtual void RunState()
    {
        DoRun();
        if (_data.Charge)
        {
            SetAIState(UnitState.Charge);
        }
        MoveLogic();
    }

    /// <summary>
    /// Per-frame targeting while moving, SINGLE only, driven by MoveState. SetNavigate builds a
    /// route and moves to Navigating; Navigating waits for an enemy in sight and moves to Move.
    /// Move keeps retargeting the first sighted enemy and attacks once in range, or falls back to
    /// SetNavigate when none is in sight.
    /// </summary>
    private void MoveLogic()
    {
        if (BattleManager.BType == BattleType.SINGLE)
        {
            USkillManage.Update(SkillTriggerType.Attack);
            USkillManage.Update(SkillTriggerType.Cycle);
            USkillManage.Update(SkillTriggerType.MoveCycle);
            switch (_data.MoveState)
            {
                case UnitMoveState.None:
                    break;
                case UnitMoveState.SetNavigate:
                    _data.SetNavigate(false);
                    _data.MoveState = UnitMoveState.Navigating;
                    break;
                case UnitMoveState.Navigating:
                    // The last argument is false only for jump-type units.
                    List<UBaseData> sightData2 = Singleton<UDataManage>.Instance.GetSightData(_data, EnemyType, _data.TDUnitData.IsJumpType != 1);
                    if (sightData2.Count > 0)
                    {
                        UBaseData enemyData2 = sightData2[0];
                        _data.TargetID = enemyData2.ID;
                        _data.AddNewTargetPostion(enemyData2.Position);
                        _data.MoveState = UnitMoveState.Move;
                    }
                    break;
                case UnitMoveState.Move:
                    List<UBaseData> sightData3 = Singleton<UDataManage>.Instance.GetSightData(_data, EnemyType, _data.TDUnitData.IsJumpType != 1);
                    if (sightData3.Count > 0)
                    {
                        UBaseData enemyData3 = sightData3[0];
                        _data.TargetID = enemyData3.ID;
                        _data.AddNewTargetPostion(enemyData3.Position);
                        float distance = Vector3.Distance(_data.Position, enemyData3.Position);
                        float dis = distance - enemyData3.BodyRadiu;
                        // Same attack test as AttackState: overlapping, or within the MinRange to
                        // Range band. The path is cleared so the unit stops walking before
                        // attacking.
                        if (dis <= 0 || (dis <= Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(_data.TDUnitData.Range) &&
                            dis > Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(_data.TDUnitData.MinRange)))
                        {
                            _data.ClearTargetPostion();
                            if (_data.Charge)
                            {
                                DamageManage.DoubleDamage(this, enemyData3);
                            }
                            Attack();
                        }
                    }
                    else
                    {
                        _data.MoveState = UnitMoveState.SetNavigate;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Steps toward the first waypoint by deltaTime times MoveSpeed times RunRate without
    /// overshooting; a unit with no speed or no waypoints does not move and is not re-registered on
    /// the map.
    /// </summary>
    private void DoRun()
    {
        if (_data.MoveSpeed <= 0)
            return;
        if (_data.GetTargetPostioncount() <= 0)
            return;
        if (BattleManager.BType == BattleType.SINGLE)
        {
            Vector3 temp = Vector3.MoveTowards(_data.Position, _data.GetFirstTargetPostion(), Time.deltaTime * _data.MoveSpeed * _data.RunRate);
            _data.Position = temp;
            DoStreeringForce();
            // When more waypoints follow, the first is dropped early once squared distance minus
            // squared body radius is at most 6, so the unit cuts corners. With radius 1 and
            // distance 2.5, 6.25 - 1 = 5.25, so it is dropped.
            if (_data.GetTargetPostioncount() > 1)
            {
                float disX = (_data.Position - _data.GetFirstTargetPostion()).sqrMagnitude;
                float range = _data.BodyRadiu * _data.BodyRadiu;
                if (disX - range <= 6f)
                {
                    _data.RemoveTargetPostion(0);
                }
            }
        }
        else if (BattleManager.BType == BattleType.PVP || BattleManager.BType == BattleType.REC)
        {
            Vector3 temp = Vector3.MoveTowards(_data.Position, _data.GetFirstTargetPostion(), Time.deltaTime * _data.MoveSpeed * _data.RunRate);
            _data.Position = temp;
        }
        // A waypoint reached exactly is removed.
        if (_data.Position == _data.GetFirstTargetPostion())
        {
            _data.RemoveTargetPostion(0);
        }
        
        // Re-registers the new position and may start a jump.
        SetBattleMap();
    }

    /// <summary>
    /// Pushes the unit along its stored steering force unless it touches two or more buildings;
    /// only the force's direction is used, and the push is one run step long. Ground units that are
    /// not jump-type and touch no building are then held inside the map's movement limits.
    /// </summary>
    private void DoStreeringForce(bool ifAtk = false)
    {
        if (_data.StreeringForce.magnitude > 0 && _data.CollisionBuildingNum < 2)
        {
            if (_data.StreeringForce.magnitude > MaxStreeringForce)
            {
                _data.StreeringForce = Truncate(_data.StreeringForce, MaxStreeringForce);
            }
            Vector3 add = _data.StreeringForce.normalized * Time.deltaTime * _data.MoveSpeed * _data.RunRate;
            _data.Position += add;
        }
        if (!_data.IsFly() && _data.TDUnitData.IsJumpType != 1 && _data.CollisionBuildingNum <= 0)
        {
            Singleton<BattleMapDataManage>.Instance.MoveLimit(_data);
        }
    }

    /// <summary>
    /// Records the unit on the battle map. A jump-type unit that is neither jumping nor attacking
    /// also starts a jump when the map allows it, targeting the first enemy in sight if there is
    /// one.
    /// </summary>
    private void SetBattleMap(bool canJump = true)
    {
        Singleton<BattleMapDataManage>.Instance.AddBattleMapData(_data);
        if (canJump && _data.TDUnitData.IsJumpType == 1 && _data.State != UnitState.StartJump &&
            _data.State != UnitState.Attack)
        {
            if (Singleton<BattleMapDataManage>.Instance.CanJump(_data))
            {
                _data.SetNavigate(true);
                PlayerTypeName enemyType = UBaseData.EnemType(_data.Player);
                var sightData = Singleton<UDataManage>.Instance.GetSightData(_data, enemyType, !(_data.TDUnitData.IsJumpType == 1));
                if (sightData.Count > 0)
                {
                    var enemyData = sightData[0];
                    _data.TargetID = enemyData.ID;
                    _data.AddNewTargetPostion(enemyData.Position);
                }

                SetAIState(UnitState.StartJump);
            }
        }
    }

    protected virtual void UnActiveState()
    {
    }

    public UCommonData Data
    {
        get { return _data; }
    }

    /// <summary>
    /// These display methods all call UCommonDisplayAPI through ReflectManager with the unit ID as
    /// first argument.
    /// </summary>
    public override void ShowEffect(string effectName)
    {
        ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.ShowEffect, new object[] { _data.ID, effectName });
    }

    public override void ShowUI(bool isShow)
    {
        ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.ShowUI, new object[] { _data.ID, isShow });
    }
    public override void ShowModel(bool isShow)
    {
        ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.ShowModel, new object[] { _data.ID, isShow });
    }

    public override void PlayAnimation(AnimationStateName animationName, bool ifRepeat = false)
    {
        ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.PlayAnimation, new object[] { _data.ID,animationName,ifRepeat });
    }

    /// <summary>
    /// Applies damage, then may reflect part of it to the attacker. FightBackType 0 reflects any
    /// skill, 1 only skills with FlySpeed at or below 0, and 2 only skills with FlySpeed above 0;
    /// any other type reflects nothing, as does a skill ID with no skill data.
    /// </summary>
    public override void BeAttack(UBaseAI damageAI, int atkSkillID, int damageNum)
    {
        _data.Damage(damageNum);
        TD_SkillData tdSkillData;
        if (_data.TDUnitData.FightBackRate > 0)
        {
            bool ifBack = false;
            tdSkillData = TD_SkillDataManage.Instance.GetTD_SkillData(atkSkillID);
            if (tdSkillData != null)
            {
                switch (_data.TDUnitData.FightBackType)
                {
                    case 0:
                        ifBack = true;
                        break;
                    case 1:
                        if (tdSkillData.FlySpeed <= 0)
                        {
                            ifBack = true;
                        }
                        break;
                    case 2:
                        if (tdSkillData.FlySpeed > 0)
                        {
                            ifBack = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            if (ifBack)
            {
                // Integer arithmetic: 45 damage with a rate of 30 reflects 45 * 30 / 100 = 13. The
                // reflected hit carries skill ID 0.
                damageAI.BeAttack(this, 0, damageNum * _data.TDUnitData.FightBackRate / 100);
                damageAI.BackHurt();
                if (damageAI.Data.IsDie())
                {
                    damageAI.Die();
                }
            }
        }
        ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.UpdateHp, new object[] { _data.ID });
    }

	/// <summary>
	/// Sets HP to a given value instead of subtracting damage, then plays either the back-hurt or
	/// the hit effect and refreshes the HP display.
	/// </summary>
	public override void BeAttack( int hp,int atkSkillID, bool isBackHurt = false )
	{
		_data.SetHp( hp );
		if ( isBackHurt )
			BackHurt();
		else
			BeHit( atkSkillID );

		ReflectManager.Invoke<UCommonDisplayAPI>( UCommonDisplayFunName.UpdateHp, new object[] { _data.ID } );
	}

    public override void BeHit(int skillID)
    {
        // Skill ID 0 marks damage with no hit effect, such as the life drain.
        if (skillID != 0)
        {
            ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.BeHit, new object[] { _data.ID, skillID });
        }
    }

    public override void BackHurt()
    {
        ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.BackHurt, new object[] { _data.ID});
    }

    public override void SetEnable(bool val)
    {
        _data.Enable = val;
        ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.SetEnable, new object[] { _data.ID});
    }

    /// <summary>
    /// Rebuilds the buff list from scratch: PlaySkill_1 starts from the charge flag and is cleared
    /// if any listed buff has Charge set; BuffFunction then applies the new set.
    /// </summary>
    public override void SetBuff(List<int> buffList)
    {
        _data.PlaySkill_1 = _data.Charge;
        BuffMgr.Clear();
        foreach (var buffID in buffList)
        {
            var data = new UnitBuffData();
            data.BuffID = buffID;
            if (data.BuffData != null)
            {
                if (data.BuffData.Charge)
                {
                    _data.PlaySkill_1 = false;
                }
            }
            BuffMgr.AddUnitBuffData(data, false);
        }
        BuffMgr.BuffFunction();
    }

    /// <summary>
    /// Entering death twice is ignored by the first check.
    /// </summary>
    public override void Die()
    {
        if (_data.State == UnitState.Die)
            return;
        // The life-time timer stops here, so a unit waiting in Disappear takes no more ticks and
        // does not die again.
        this.StartDurationTime = false;
        SetEnable(true);
        // Units with a nonzero Mark refresh the egg count of the player opposing the dying unit's
        // owner, found relative to the local player.
        if (_data != null && _data.Mark != 0)
        {
            BattlePlayerData enemyPlayerData;
            if (_data.Player != Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().PlayerType)
            {
                enemyPlayerData = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData();
            }
            else
            {
                enemyPlayerData = Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData();
            }
            SingletonMonoBehaviour<BattleManager>.Instance.RefreshEggCount(enemyPlayerData);
            if (BattleManager.BType == BattleType.SINGLE)
            {
                // Losing a guard or common tower wakes that side's main tower if it is still
                // UnActive.
                if (_data.Mark == HeroStateMark.Guard || _data.Mark == HeroStateMark.CommonTower)
                {
                    var towerData = Singleton<UDataManage>.Instance.GetMainTowerData(_data.Player);
                    if (towerData != null && towerData.State == UnitState.UnActive)
                    {
                        UBaseAI towerAI = Singleton<UAIManage>.Instance.GetUAI(towerData.ID);
                        if (towerAI != null)
                            towerAI.SetAIState(UnitState.Active);
                    }
                }
                // Three or more eggs end the battle.
                if (enemyPlayerData.HasEggCount >= 3)
                    SingletonMonoBehaviour<BattleManager>.Instance.SetState(BattleState.End);
            }
        }
        SetAIState(UnitState.Die);
    }

    /// <summary>
    /// DoState runs only when doState is true.
    /// </summary>
    public override void SetAIState(UnitState state, bool doState = true)
    {
        if (_data != null)
        {
            _data.SetState(state);
            if (doState)
                DoState();
        }
    }

    /// <summary>
    /// Every listed state tells the display to refresh; Flop and any other state make no display
    /// call.
    /// </summary>
    public override void DoState()
    {
        switch (_data.State)
        {
            case UnitState.Idle:
            case UnitState.Run:
            case UnitState.CoolDown:
            case UnitState.Attack:
            case UnitState.Die:
            case UnitState.Win:
            case UnitState.Charge:
            case UnitState.Active:
            case UnitState.UnActive:
            case UnitState.MoveTo:
            case UnitState.StartJump:
            case UnitState.EndJump:
            case UnitState.Disappear:
                ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.SetUDisplayState, new object[] { _data.ID });
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Buffs update in SINGLE even while the unit is disabled; state logic and the life drain run
    /// only while enabled.
    /// </summary>
    public override void Update()
    {
        if (_data != null)
        {
            if (BattleManager.BType == BattleType.SINGLE)
                BuffMgr.Update();
            if (_data.Enable)
            {
                DurationTime();
                switch (_data.State)
                {
                    case UnitState.Idle:
                        IdleState();
                        break;
                    case UnitState.Charge:
                        ChargeState();
                        break;
                    case UnitState.Run:
                        RunState();
                        break;
                    case UnitState.CoolDown:
                        CoolDownState();
                        break;
                    case UnitState.Attack:
                        AttackState();
                        break;
                    case UnitState.Die:
                        DieState();
                        break;
                    case UnitState.Win:
                        break;
                    case UnitState.Flop:
                        FlopState();
                        break;
                    case UnitState.Active:
                        ActiveState();
                        break;
                    case UnitState.UnActive:
                        UnActiveState();
                        break;
                    case UnitState.MoveTo:
                        MoveToState();
                        break;
                    case UnitState.StartJump:
                        StartJumpState();
                        break;
                    case UnitState.EndJump:
                        EndJumpState();
                        break;
                    case UnitState.Disappear:
                        DisappearState();
                        break;
                    default:
                        break;
                }
                return;
            }
            // A disabled unit can still finish dying, since Die and Disappear are processed either
            // way.
            switch (_data.State)
            {
                case UnitState.Die:
                    DieState();
                    break;
                case UnitState.Disappear:
                    DisappearState();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Probes two points along Velocity, 3 and 1.5 units ahead, for the nearest obstacle. Returns a
    /// push of length 0.01 on the XZ plane pointing from that obstacle to the far probe point, or
    /// zero when none is found.
    /// </summary>
    private Vector3 CollisionAvoidance()
    {
        Vector3 streeringForce = Vector3.zero;
        Vector3 _ahead = _data.Position + Velocity.normalized * MAX_SEE_AHEAD;
        Vector3 _ahead2 = _data.Position + Velocity.normalized * MAX_SEE_AHEAD * 0.5f;
        UBaseData mostThreateningObstacle = Singleton<UDataManage>.Instance.GetNearestData(_data, _ahead, _ahead2);
        if (mostThreateningObstacle != null)
        {
            streeringForce.x = _ahead.x - mostThreateningObstacle.Position.x;
            streeringForce.y = 0;
            streeringForce.z = _ahead.z - mostThreateningObstacle.Position.z;
            streeringForce.Normalize();
            streeringForce.Scale(Vector3.one / 100);

            GameLog.Log(GameLog.GameLogType.AI, "UCommonAI CollisionAvoidance() id=" + _data.ID + " Position=" + _data.Position + " res=" + streeringForce + " ahead=" + _ahead + " ahead2=" + _ahead2);
        }
        return streeringForce;
    }
    /// <summary>
    /// Same probe as CollisionAvoidance, but stores the probe points in the unit data and returns
    /// the obstacle itself.
    /// </summary>
    private UBaseData CAvoidance()
    {
        UBaseData mostThreateningObstacle = null;
        _data.Ahead = _data.Position + Velocity.normalized * MAX_SEE_AHEAD;
        _data.Ahead2 = _data.Position + Velocity.normalized * MAX_SEE_AHEAD * 0.5f;
        mostThreateningObstacle = Singleton<UDataManage>.Instance.GetNearestData(_data, _data.Ahead, _data.Ahead2);
        return mostThreateningObstacle;
    }

    /// <summary>
    /// Returns a one-step sidestep perpendicular to the heading when the obstacle ahead is standing
    /// still or heavier, and zero otherwise. dAvoid is the heading turned 90 degrees on the XZ
    /// plane, flipped when the obstacle lies on that side so the unit steps away. Heading (0,0,1)
    /// gives (1,0,0); an obstacle at (1,0,1) has a positive dot, so (-1,0,0) is used.
    /// </summary>
    private Vector3 SetNPostion()
    {
        Vector3 streeringForce = Vector3.zero;
        Velocity = _data.GetFirstTargetPostion() - _data.Position;
        UBaseData mostThreateningObstacle = CAvoidance();
        if (mostThreateningObstacle != null)
        {
            if (mostThreateningObstacle.MoveSpeed <= 0 ||
                  _data.TDUnitData.Mass < mostThreateningObstacle.TDUnitData.Mass)
            {
                Vector3 directionVE = Velocity.normalized;
                Vector3 directionOE = mostThreateningObstacle.Position - _data.Position;
                directionOE = directionOE.normalized;
                bool ifSelf = _data.IsSelfPlayerType;
                MapSideType mapSideType = Singleton<BattleMapDataManage>.Instance.GetMapSideType(_data);
                // ifFlip only matters when the obstacle is straight ahead (dot exactly 0): it
                // picks the side from the map side and the owner.
                bool ifFlip = mapSideType == MapSideType.Left ? ifSelf : !ifSelf;
                Vector3 dAvoid = new Vector3(directionVE.z, 0, -directionVE.x);
                if ((!ifFlip && Vector3.Dot(directionOE, dAvoid) >= 0) || (ifFlip && Vector3.Dot(directionOE, dAvoid) > 0))
                {
                    dAvoid = new Vector3(-directionVE.z, 0, directionVE.x);
                }
                return dAvoid.normalized * Time.deltaTime * _data.MoveSpeed * _data.RunRate;
            }
        }
        return streeringForce;
    }

    /// <summary>
    /// Like SetNPostion, but the sidestep has only an x component, taken from the heading's z; a
    /// heading with zero z gives no sidestep.
    /// </summary>
    private Vector3 SetAtkNPostion()
    {
        Vector3 streeringForce = Vector3.zero;
        Velocity = _data.GetFirstTargetPostion() - _data.Position;
        UBaseData mostThreateningObstacle = CAvoidance();
        if (mostThreateningObstacle != null)
        {
            if (mostThreateningObstacle.MoveSpeed <= 0 ||
                  _data.TDUnitData.Mass < mostThreateningObstacle.TDUnitData.Mass)
            {
                Vector3 directionVE = Velocity.normalized;
                Vector3 directionOE = mostThreateningObstacle.Position - _data.Position;
                directionOE = directionOE.normalized;
                bool ifSelf = _data.IsSelfPlayerType;
                MapSideType mapSideType = Singleton<BattleMapDataManage>.Instance.GetMapSideType(_data);
                bool ifFlip = mapSideType == MapSideType.Left ? ifSelf : !ifSelf;
                Vector3 dAvoid = new Vector3(directionVE.z, 0, 0);
                if ((!ifFlip && Vector3.Dot(directionOE, dAvoid) >= 0) || (ifFlip && Vector3.Dot(directionOE, dAvoid) > 0))
                {
                    dAvoid = new Vector3(-directionVE.z, 0, 0);
                }
                return dAvoid.normalized * Time.deltaTime * _data.MoveSpeed * _data.RunRate;
            }
        }
        return streeringForce;
    }

    /// <summary>
    /// Moves the unit onto target, offset by a one-step sidestep when any obstacle is ahead (no
    /// speed or mass test here), and returns whether the sidestep was applied.
    /// </summary>
    private bool SetNewPostion(Vector3 target)
    {
        bool ifAC = false;
        Velocity = _data.GetFirstTargetPostion() - _data.Position;
        UBaseData mostThreateningObstacle = CAvoidance();
        if (mostThreateningObstacle != null)
        {
            Vector3 directionVE = Velocity.normalized;
            Vector3 directionOE = mostThreateningObstacle.Position - _data.Position;
            directionOE = directionOE.normalized;

            Vector3 dAvoid = new Vector3(directionVE.z, 0, -directionVE.x);
            if (Vector3.Dot(directionOE, dAvoid) > 0)
            {
                dAvoid = new Vector3(-directionVE.z, 0, directionVE.x);
            }
            Vector3 diffPostion = dAvoid.normalized * Time.deltaTime * _data.MoveSpeed * _data.RunRate;
            _data.Position = target + diffPostion;
            ifAC = true;
        }
        else
        {
            _data.Position = target;
        }
        return ifAC;
    }

    /// <summary>
    /// Scales vector down so its length is at most max: length 2.5 with max 1 gives factor 0.4.
    /// Shorter vectors, and a zero vector (whose factor is infinite), come back unchanged.
    /// </summary>
    public Vector3 Truncate(Vector3 vector, float max)
    {
        float f = max / vector.magnitude;
        f = f < 1.0 ? f : 1.0f;
        vector.Scale(new Vector3(f, f, f));
        return vector;
    }

}
