/*
 * Drives the on-screen body of one battle unit from its UCommonData record. Awake finds the named
 * child transforms and the Animator, and SetUnitData binds the data and builds the HP, shield and
 * level UI. Each frame, Update copies the data position, turns the model toward its target or path
 * and ticks the queued action list. SetUnitDisplayState maps the unit's state to an animation,
 * sound and effect routine, while BeHitState, UpdateBuff, SetEnable and ConfineTo react to hits,
 * buffs, freezing and ground areas through the shared ColorChange component and effect manager.
 * Animation speed is a global factor, _speed, times a per-animation rate from
 * AnimationSpeedDictionary. SetUnitData must run before the state and UI routines, most of which
 * read Data without a null check.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

/// <summary>
/// 通用模型类
/// </summary>
public class UCommonDisplay : UBaseDisplay
{
    /// <summary>
    /// 权重临时数据
    /// </summary>
    private const string              StateName                = "State";             // 动作权重参数名
    /// <summary>
    /// 阴影路径
    /// </summary>
    private const string              ShadowPath              = "Prefab/Battle/PNG/";
    /// <summary>
    /// 攻击待机 
    /// </summary>
    EffectData                        ActiveEffectData         = null;                // 攻击待机
    /// <summary>
    /// 攻击待机取消
    /// </summary>
    EffectData                        UnActiveEffectData       = null;                // 攻击待机取消
    /// <summary>
    /// 是否盾效果
    /// </summary>
    bool                              PlayShieldEffect         = false;               // 是否盾效果
    /// <summary>
    /// 播放放结束音效
    /// </summary>
    bool                              isPlayPutEndSound        = false;               // 播放放结束音效
    /// <summary>
    /// 数据
    /// </summary>
    public UCommonData                Data;                       // 数据
    /// <summary>
    /// 位置缩放点
    /// </summary>
    public Transform                  Scale;                      // 位置缩放点
    /// <summary>
    /// 旋转点
    /// </summary>
    public Transform                  Rotation;                   // 旋转点
    /// <summary>
    /// 高塔
    /// </summary>
    public Transform                  Tower;                      // 高塔
    /// <summary>
    /// 模型
    /// </summary>
    public Transform                  Model;                      // 模型
    /// <summary>
    /// 开火点
    /// </summary>
    public Transform                  FirePos;                    // 开火点
    /// <summary>
    /// 受击点
    /// </summary>
    public Transform                  BeHitPos;                   // 受击点
    /// <summary>
    /// 动画状态机
    /// </summary>
    Animator                          HAnimator                = null;                // 动画状态机
    /// <summary>
    /// 缓存动作
    /// </summary>
    AnimationStateName                CurrentAnimationName     = AnimationStateName.None;  // 缓存动作
    /// <summary>
    /// 颜色改变组件
    /// </summary>
    ModelColorChange                  _colorChange             = null;                // 颜色改变组件
    /// <summary>
    /// Buff状态特效列表
    /// </summary>
    List<EffectData>                  BuffEffectDataList       = new List<EffectData>();// Buff状态特效列表
    /// <summary>
    /// 影子对象
    /// </summary>
    GameObject                        _shadowObj               = null;                // 影子对象
    /// <summary>
    /// 动作速度字典
    /// </summary>
    Dictionary<AnimationStateName,float> AnimationSpeedDictionary      = new Dictionary<AnimationStateName, float>();  // 动作速度字典
    /// <summary>
    /// 速度
    /// </summary>
    float                             _speed                    = 1f;                  // 速度

    /// <summary>
    /// Gets the color change.
    /// </summary>
    /// <value>The color of the model.</value>
    public ModelColorChange ColorChange
    {
        // Looks the component up once and caches it; if the object has none, one is added, so
        // callers can use the result without a null check.
        get
        {
            if (null == _colorChange)
            {
                _colorChange = GetComponent<ModelColorChange>();
                if (null == _colorChange)
                {
                    _colorChange = gameObject.AddComponent<ModelColorChange>();
                }
            }
            return _colorChange;
        }
    }

    /// <summary>
    /// Inits the color change.
    /// </summary>
    public void InitColorChange()
    {
        // Clears all three color flags so a unit that was hit, frozen or inside a ground area
        // before it was disabled starts plain again; OnEnable calls this on each enable.
        ColorChange.ConfineTo = false;  // 地面阵法颜色相关影响部分 定位在此块区域内
        ColorChange.Hit = false;  // 是否受击变色
        ColorChange.Frozen = false;  // 是否冰冻效果
    }

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // The effect manager and action list are created here, not in OnEnable, because OnEnable
        // and OnDisable call Initialize and Clear on them and Unity runs Awake first.
        EManage = new EffectManage();
        ActionManage = new TAction.TActionListManage (gameObject.name);

        // Scale is the root for most lookups below: FirePos, Rotation, Tower and the Animator are
        // all searched beneath it, and missing nodes fall back to it.
        Scale = gameObject.transform.ByNameFind("Scale");
        if (Scale == null)
        {
            GameLog.LogError(GameLog.GameLogType.Art, "UCommonDisplay Awake() Scale==null");
        }
        // Only the local height is zeroed and x and z are kept, so the body sits on the unit's own
        // ground level.
        Scale.localPosition = new Vector3(Scale.localPosition.x, 0, Scale.localPosition.z);

        // When the hit node is missing, Scale stands in so code reading BeHitPos still gets a
        // transform.
        BeHitPos = gameObject.transform.ByNameFind("UIBeHit");
        if (BeHitPos == null)
        {
            GameLog.LogError(GameLog.GameLogType.Art, "UCommonDisplay Awake() BeHitPos==null");
            BeHitPos = Scale;
        }

        // Model is searched under this whole object, not under Scale like the other nodes.
        Model = this.transform.ByNameFind("Model");
        if (Model == null)
        {
            GameLog.LogError(GameLog.GameLogType.Art, "UCommonDisplay Awake() Model==null name=" + gameObject.name);
        }
        Model.localPosition = new Vector3(Model.localPosition.x, 0, Model.localPosition.z);

        // A missing fire point falls back to Scale, so projectiles start from the body root.
        FirePos = Scale.ByNameFind("FirePos");
        if (FirePos == null)
        {
            GameLog.LogError(GameLog.GameLogType.Art, "UCommonDisplay Awake() FirePos==null name=" + gameObject.name);
            FirePos = Scale;
        }

        // Rotation and Tower are optional; every place that uses them checks for null first.
        Rotation  = Scale.ByNameFind("Rotation");
        Tower     = Scale.ByNameFind("Tower");

        // InitAnimator has to run after Scale is found because it searches Scale's children.
        InitAnimator();
        DrawAwake();
    }

    /// <summary>
    /// Sets the unit data.
    /// </summary>
    //  id:数据ID
    public override void SetUnitData(int id,string cacheKey)
    {
        // The data lookup on the next line reads ID after this base call.
        base.SetUnitData(id,cacheKey);
        Data = UDataManage.Instance.GetUData(ID) as UCommonData;

        // Units where Isfollowing is true tilt Rotation and Tower by +15 degrees on x, the others
        // by -15. For example, a following unit gets Euler(15, 0, 0). OnEnable applies the same
        // tilt again.
        float an = Data.Isfollowing() ? 15 : -15;
        if (Rotation != null)
        {
            Rotation.transform.localRotation = Quaternion.Euler(new Vector3(an, 0, 0));
        }
        if (Tower != null)
        {
            Tower.transform.localRotation = Quaternion.Euler(new Vector3(an, 0, 0));
        }
        DrawStart();
        // World positions of the hit and fire points are copied into Data so logic reading Data
        // can aim without touching transforms; Update keeps FirePos current afterwards.
        if (BeHitPos != null) Data.BeHitPos = BeHitPos.position;
        if (FirePos != null) Data.FirePos = FirePos.position;

        // The UI is built only after Data is set, because InitUI reads the player, mark and bar
        // ids from it.
        InitUI();
        UIUpdateLevel(Data.Level.ToString());

        // The birth effect is queued and the put-start sound plays once per SetUnitData call.
        ShowEffect(Data.TDUnitData.BirthEffect,null);
        BattleManager.Instance.PlaySound(Data.TDUnitData.UnitSoundID,UnitSoundTypeName.PutStart);
    }

    /// <summary>
    /// Raises the enable event.
    /// </summary>
    void OnEnable()
    {
        // Resetting the two flags lets the shield-dissolve effect and the put-end sound play once
        // again in this new life of the object.
        ActionManage.Initialize();
        PlayShieldEffect = false;
        isPlayPutEndSound = false;

        InitColorChange();
        ShowModel(true);

        // Data may still be null here if SetUnitData has not run yet; SetUnitData applies the same
        // tilt itself.
        if (Data != null)
        {
            float an = Data.Isfollowing() ? 15 : -15;
            if (Rotation != null)
            {
                Rotation.transform.localRotation = Quaternion.Euler(new Vector3(an, 0, 0));
            }
            if (Tower != null)
            {
                Tower.transform.localRotation = Quaternion.Euler(new Vector3(an, 0, 0));
            }
        }
        if (Model != null)
        {
            Model.transform.localRotation = Quaternion.identity;
        }
        if (HAnimator != null)
        {
            // Resets the State integer so the animator does not resume the last animation of a
            // previous life.
            HAnimator.SetInteger(StateName, 0);
        }
    }

    /// <summary>
    /// Raises the disable event.
    /// </summary>
    void OnDisable()
    {
        // Undoes the tilt and facing, removes all live effects, destroys the UI bars and resets
        // the action list, so nothing carries over into the next enable.
        if (Rotation != null)
        {
            Rotation.transform.localRotation = Quaternion.identity;
        }
        if (Tower != null)
        {
            Tower.transform.localRotation = Quaternion.identity;
        }
        if (Model != null)
        {
            Model.transform.localRotation = Quaternion.identity;
        }
        EManage.Clear();
        DestroyUI();
        ActionManage.Initialize();
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        // The transform follows Data.Position every frame; this class never moves the unit on its
        // own.
        if (Data != null)
        {
            gameObject.transform.position = Data.Position;
            // Only units with Range above 0 turn; a unit with zero range keeps its facing.
            if (Model != null && Data.TDUnitData.Range > 0)
            { 
                // While attacking, the unit turns toward the target's current position at the
                // faster rate; if the target id no longer resolves, its facing is left unchanged.
                if (Data.State == UnitState.Attack)
                {
                    UBaseData enemydata = UDataManage.Instance.GetUData(Data.TargetID);
                    if (enemydata != null)
                    {
                        LookAtTarget(enemydata.Position, true);
                    }
                }
                else if (Data.State == UnitState.Run ||
                    Data.State == UnitState.Charge ||
                    Data.State == UnitState.StartJump ||
                    Data.State == UnitState.EndJump)
                {
                    // While moving, the unit faces the first point of its path, but only when it
                    // has speed and at least one point.
                    if (Data.MoveSpeed > 0 && Data.GetTargetPostioncount() > 0)
                    {
                        LookAtTarget(Data.GetFirstTargetPostion(), false);
                    }
                }
            }
        }
        // Runs queued actions such as effects, model hiding, deletion and move-to once per frame.
        ActionManage.Update();

        if (FirePos != null)
        {
            Data.FirePos = FirePos.position;
        }
    }

    /// <summary>
    /// Sets the unit display state.
    /// </summary>
    public override void SetUnitDisplayState()
    {
        // None and Idle both lead to IdleState, and any state not listed does nothing. Each
        // routine is virtual, so a subclass can change the look of a single state.
        switch (Data.State)
        {
            case UnitState.None:        IdleState();        break;
            case UnitState.Idle:        IdleState();        break;
            case UnitState.Run:         RunState();         break;
            case UnitState.CoolDown:    CoolDownState();    break;
            case UnitState.Attack:      AttackState();      break;
            case UnitState.Die:         DieState();         break;
            case UnitState.Win:         WinState();         break;
            case UnitState.Charge:      ChargeState();      break;
            case UnitState.Active:      ActiveState();      break;
            case UnitState.UnActive:    UnActiveState();    break;
            case UnitState.MoveTo:      MoveToState();      break;
            case UnitState.StartJump:   StartJumpState();   break;
            case UnitState.EndJump:     EndJumpState();     break;
            case UnitState.Disappear:   DisappearState();   break;
            default:                                        break;
        }
    }

    /// <summary>
    /// Shows the effect.
    /// </summary>
    public override void ShowEffect(string effectName, Transform target, bool scale = false)
    {
        // Null or empty names are skipped. The effect is queued on the action list rather than
        // shown at once, and is placed at Model's position and rotation. With scale true it uses
        // unit scale instead of Scale's local scale.
        if (!string.IsNullOrEmpty(effectName))
        {
            ActionManage.AddAction(new TAction.UnitEffect(EManage, effectName, Model.position, Model.localRotation, scale ? Vector3.one : Scale.localScale, gameObject.layer, string.Empty, Model, target, string.Empty));
        }
    }

    /// <summary>
    /// Shows the model.
    /// </summary>
    public override void ShowModel(bool val)
    {
        // Hiding Scale hides the visible body and its animator, while this object and its Update
        // keep running.
        if (Scale != null)
        {
            Scale.gameObject.SetActive(val);
        }
    }

    /// <summary>
    /// Sets the enable.
    /// </summary>
    public override void SetEnable()
    {
        // A disabled unit freezes: animation speed drops to 0 and the frozen tint is set. Enabling
        // sets the speed to 1, which replaces any factor set earlier through SetAnimationSpeed.
        if (Data != null)
        {
            AnimationSpeed(Data.Enable ? 1 : 0);
            ColorChange.Frozen = !Data.Enable;
        }
    }

    /// <summary>
    /// Updates the buff.
    /// </summary>
    public override void UpdateBuff()
    {
        // Rebuilds the buff visuals from scratch. Every previous buff effect is removed, then one
        // effect is shown per buff that names one, so repeated calls do not stack duplicates.
        if (Data != null)
        {
            EventsTypeName shadowEvtType = EventsTypeName.NONE;
            foreach (var item in BuffEffectDataList)
            {
                EManage.DelEffect(item);
            }
            BuffEffectDataList.Clear();
            foreach (KeyValuePair<int, UnitBuffData> value in Data.UnitBuffDataDictionary)
            {
                UnitBuffData ubd = value.Value;
                if (!string.IsNullOrEmpty(ubd.BuffData.Effect))
                {
                    EffectData ed = EManage.ShowEffect(ubd.BuffData.Effect, Model.position, Quaternion.identity, Scale.localScale, gameObject.layer, string.Empty, Model);
                    BuffEffectDataList.Add(ed);
                }
                // The shadow follows the last buff that has an event type, in the dictionary's
                // iteration order. With no such buff the type stays NONE, and SetShadow leaves the
                // current texture as it is.
                if (ubd.BuffData.EventsType != EventsTypeName.NONE)
                {
                    shadowEvtType = ubd.BuffData.EventsType;
                }
            }
            SetShadow(shadowEvtType);

            // Attack and Run play at the data's rates, and other animations default to rate 1. For
            // example, _speed 1 with AttackRate 1.5 gives an attack clip speed of 1.5.
            AnimationSpeedDictionary[AnimationStateName.Attack] = Data.AttackRate;
            AnimationSpeedDictionary[AnimationStateName.Run] = Data.RunRate;
            // Applies the new rate to the clip that is already playing, without restarting it.
            SetCurrentAnimationNameSpeed();
        }
    }

    /// <summary>
    /// Looks at target.
    /// </summary>
    /// <param name="tar">Tar.</param>
    public void LookAtTarget(Vector3 tar, bool atonce = false)
    {
        // Followers use the vector from the model toward the target, others the opposite vector,
        // so the two sides face mirrored directions. Only yaw is kept afterwards, so the model
        // never pitches or rolls.
        Vector3 posit = Data.Isfollowing() ? tar - Model.transform.position : Model.transform.position - tar;
        Vector3 eulerAngles = Vector3.zero;
        // When the target is at the model's position the vector is zero, LookRotation is skipped
        // and the goal rotation stays at zero.
        if (posit != Vector3.zero)
        {
            eulerAngles = Quaternion.LookRotation(posit).eulerAngles;
            eulerAngles.x = 0;
            eulerAngles.z = 0;
        }
        // Each frame turns only part of the remaining angle. At 60 fps, deltaTime 0.0167 times 10
        // is about 0.17 while attacking, and times 8 is about 0.13 while moving.
        if (atonce)
        {
            Model.transform.localRotation = Quaternion.Slerp(Model.transform.localRotation, Quaternion.Euler(eulerAngles), Time.deltaTime * 10);
        }
        else
        {
            Model.transform.localRotation = Quaternion.Slerp(Model.transform.localRotation, Quaternion.Euler(eulerAngles), Time.deltaTime * 8);
        }
    }

    /// <summary>
    /// Inits the animator.
    /// </summary>
    void InitAnimator()
    {
        HAnimator = Scale.gameObject.GetComponentInChildren<Animator>();
        if (HAnimator != null)
        {
            HAnimator.SetInteger(StateName, 0);
        }
        else
        {
            GameLog.LogError(GameLog.GameLogType.Art, "UCommonDisplay InitAnimator() HAnimator==null name=" + gameObject.name);
        }
    }

    /// <summary>
    /// Sets the animation speed.
    /// </summary>
    /// <param name="speed">Speed.</param>
    public void SetAnimationSpeed(float speed)
    {
        // Only stores the factor; it takes effect on the next PlayAnimation or
        // SetCurrentAnimationNameSpeed call.
        _speed = speed;
    }

    /// <summary>
    /// Plaies the animation.
    /// </summary>
    /// <param name="animationName">Animation name.</param>
    /// <param name="ifRepeat">If repeat.</param>
    public override void PlayAnimation(AnimationStateName animationName, bool ifRepeat = false)
    {
        if (HAnimator != null)
        {
            // Speed is the global factor times the animation's own rate, which defaults to 1. For
            // example, _speed 0.5 with a Run rate of 1.2 gives 0.6.
            float rate = 1;
            if (AnimationSpeedDictionary.ContainsKey(animationName))
            {
                rate = AnimationSpeedDictionary[animationName];
            }
            HAnimator.speed = _speed * rate;
            // Animator states are addressed as "Layer." plus the enum name, so Attack becomes
            // Layer.Attack.
            string stateName = "Layer." + Enum.GetName(typeof(AnimationStateName), animationName);
            // A repeat play restarts the state from time 0 even when it is already playing, which
            // lets AttackState replay every attack. Otherwise only the State integer changes, and
            // the controller's transitions pick the clip.
            if (ifRepeat)
            {
                HAnimator.SetInteger(StateName, (int)animationName);
                HAnimator.Play(stateName, -1, 0);
            }
            else
            {
                // The parameter is written only when it differs, so asking again for the same
                // animation leaves it untouched.
                if (HAnimator.GetInteger(StateName) != (int)animationName)
                {
                    HAnimator.SetInteger(StateName, (int)animationName);
                }
            }
            // Remembered so that SetCurrentAnimationNameSpeed can rescale the running clip later.
            CurrentAnimationName = animationName;
        }
    }

    /// <summary>
    /// Stops the animation.
    /// </summary>
    public void StopAnimation()
    {
        if (HAnimator != null)
        {
            HAnimator.Stop();
        }
    }

    /// <summary>
    /// 速度
    /// </summary>
    public void AnimationSpeed(float spd)
    {
        // Unlike SetAnimationSpeed, this applies at once and ignores the per-animation rate, so
        // the current clip runs at exactly spd until the next PlayAnimation. Without an animator
        // the value is not stored at all.
        if (HAnimator != null)
        {
            _speed = spd;
            HAnimator.speed = _speed;
        }
    }

    /// <summary>
    /// Sets the current animation name speed.
    /// </summary>
    public void SetCurrentAnimationNameSpeed()
    {
        // Used after rates change, so the running clip picks up its new rate.
        if (AnimationSpeedDictionary.ContainsKey(CurrentAnimationName))
        {
            HAnimator.speed = _speed * AnimationSpeedDictionary[CurrentAnimationName];
        }
    }

    /// <summary>
    /// Is the animation play end.
    /// </summary>
    /// <param name="animationName">Animation name.</param>
    public override bool IfAnimationPlayEnd(AnimationStateName animationName, bool ifMatch = true)
    {
        // Reports finished when there is no animator, so waits on an animation do not hang for a
        // unit without one.
        bool ifEnd = true;
        if (HAnimator != null)
        {
            string stateName = "Layer." + Enum.GetName(typeof(AnimationStateName), animationName);
            // With ifMatch, both the State integer and the layer-0 state must match the requested
            // animation; otherwise the method reports not finished.
            if (ifMatch)
            {
                if (HAnimator.GetInteger(StateName) != (int)animationName)
                {
                    return false;
                }
            }

            if (ifMatch)
            {
                if (!HAnimator.GetCurrentAnimatorStateInfo(0).IsName(stateName))
                {
                    return false;
                }
            }
            // A looping state never counts as finished. A one-shot is finished once normalizedTime
            // reaches 1: 0.7 is still playing, and 1.0 is done.
            if (!HAnimator.GetCurrentAnimatorStateInfo(0).loop)
            {
                if (HAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f)
                {
                    ifEnd = false;
                }
            }
            else
            {
                ifEnd = false;
            }
        }
        return ifEnd;
    }

    void DrawAwake()
    {
    }

    void DrawStart()
    {
    }

    #region 行为动作封装

    /// <summary>
    /// Actives the state.
    /// </summary>
    protected virtual void    ActiveState()
    {
        // Both the active and the inactive effects are removed before the new one is shown, so at
        // most one of the pair is alive. The active effect appears only when MData names one.
        PlayAnimation(AnimationStateName.Active);
        BattleManager.Instance.PlaySound(Data.TDUnitData.UnitSoundID,UnitSoundTypeName.Active);
        if (ActiveEffectData != null)
        {
            EManage.DelEffect(ActiveEffectData);
        }
        if (UnActiveEffectData != null)
        {
            EManage.DelEffect(UnActiveEffectData);
        }
        if (Data.MData != null && !string.IsNullOrEmpty(Data.MData.ActiveEffect))
        {
            ActiveEffectData = EManage.ShowEffect(Data.MData.ActiveEffect, Model.position, Quaternion.identity, Scale.localScale, gameObject.layer, string.Empty, Model);
        }
    }

    /// <summary>
    /// Attacks the state.
    /// </summary>
    protected virtual void    AttackState()
    {
        // A disabled unit shows no attack at all.
        if (Data.Enable)
        {
            TD_SkillData tsd = TD_SkillDataManage.Instance.GetTD_SkillData(Data.SkillID);
            if (tsd != null)
            {
                BattleManager.Instance.PlayEffect(tsd.AtkEffect, Model.position, Quaternion.identity, Scale.localScale, gameObject.layer, string.Empty, Model);
            }
            // PlaySkill_1 is a one-shot request. It is consumed here, so the next attack goes back
            // to the repeated Attack animation.
            if (Data.PlaySkill_1)
            {
                Data.PlaySkill_1 = false;
                PlayAnimation(AnimationStateName.Skill_1);
            }
            else
            {
                PlayAnimation(AnimationStateName.Attack, true);
            }
        }
    }

    /// <summary>
    /// Bes the hit state.
    /// </summary>
    public override void BeHitState(int skillID)
    {
        // The dissolve plays on the first hit that finds a shielded unit with no shield left.
        // PlayShieldEffect blocks repeats until OnEnable clears it.
        if (!PlayShieldEffect && Data.MaxShield > 0 && Data.ShieldVal <= 0)
        {
            PlayShieldEffect = true;
            ShowEffect(Data.MData.ShieldDissolveEffect, null);
            BattleManager.Instance.PlaySound(Data.TDUnitData.UnitSoundID,UnitSoundTypeName.ShieldDisappear);
        }

        TD_SkillData tsd = TD_SkillDataManage.Instance.GetTD_SkillData(skillID);
        if (tsd != null)
        {
            Battle.Instance.ShockScreen(tsd.ScreenShaking);
            BattleManager.Instance.PlayEffect(tsd.BeHitEffect, Model.position, Model.localRotation, tsd.ScaleBeHitEffect ? Vector3.one : Scale.localScale, gameObject.layer);
            // A killing hit plays only the target-die sound; any other hit plays both the hit and
            // the attack sounds.
            if (Data.IsDie())
            {
                BattleManager.Instance.PlaySound(tsd.SkillSoundID, UnitSoundTypeName.TargetDie);
            }
            else
            {
                BattleManager.Instance.PlaySound(tsd.SkillSoundID, UnitSoundTypeName.SkillHit);
                BattleManager.Instance.PlaySound(tsd.SkillSoundID, UnitSoundTypeName.SkillAttack);
            }
        }

        // The hit tint is set on every hit, even when the skill id finds no skill data.
        ColorChange.Hit = true;
    }

    public override void BackHurt()
    {
        // Plays only when the unit data names a fight-back effect.
        string fightBackEffect = Data.TDUnitData.FightBackEffect;
        if (!string.IsNullOrEmpty(fightBackEffect))
        {
            BattleManager.Instance.PlayEffect(fightBackEffect, Model.position, Model.localRotation, Scale.localScale, gameObject.layer);
        }
    }

    /// <summary>
    /// 充能
    /// </summary>
    protected virtual void    ChargeState()
    {
        if (Data.Enable)
        {
            BattleManager.Instance.PlaySound(Data.TDUnitData.UnitSoundID,UnitSoundTypeName.Charge);
            PlayAnimation(AnimationStateName.Charge);
        }
    }

    /// <summary>
    /// Coolds the down state.
    /// </summary>
    protected virtual void    CoolDownState()
    {
        // Cooldown reuses the idle animation.
        PlayAnimation(AnimationStateName.Idle);
    }

    /// <summary>
    /// Dies the state.
    /// </summary>
    protected virtual void    DieState()
    {
        // Dying only removes live effects; hiding and removing the unit happen in DisappearState.
        EManage.Clear();
    }

    /// <summary>
    /// Disappears the state.
    /// </summary>
    protected virtual void    DisappearState()
    {
        // The unit's map area and its UI are freed first, before any removal effects play.
        MapPositionManager.Instance.RemoveBuildingArea(ID);
        DestroyUI();

        if (Data.MData != null)
        {
            BattleManager.Instance.PlayEffect(Data.MData.DieEffect, gameObject.transform.position, gameObject.transform.localRotation, Scale.localScale, gameObject.layer);
        }
        BattleManager.Instance.PlaySound(Data.TDUnitData.UnitSoundID,UnitSoundTypeName.Die);

        // Hiding the model and deleting the unit are queued in that order, so the model is hidden
        // before UnitDel runs. The remains effects in between play immediately.
        if (ActionManage != null)
        {
            ActionManage.AddAction(new TAction.UnitShowModel(this, false, string.Empty));
        }
        // Guard and common towers leave one remains effect and king towers another; other units
        // leave none.
        if (Data.Mark == HeroStateMark.Guard || Data.Mark == HeroStateMark.CommonTower)
        {
            BattleManager.Instance.PlayEffect("ArenaTower_Remain", 
                gameObject.transform.position, 
                gameObject.transform.localRotation, 
                Scale.localScale, 
                gameObject.layer);
        }
        else if (Data.Mark == HeroStateMark.KingTower)
        {
            BattleManager.Instance.PlayEffect("KingsTower_Remain", gameObject.transform.position, gameObject.transform.localRotation, Scale.localScale, gameObject.layer);
        }

        if (ActionManage != null)
        {
            ActionManage.AddAction(new TAction.UnitDel(ID, string.Empty));
        }
    }

    /// <summary>
    /// Idles the state.
    /// </summary>
    protected virtual void    IdleState()
    {
        // The put-end sound plays only on the first idle of each life; isPlayPutEndSound blocks it
        // afterwards.
        if (Data.Enable)
        {
            if (!isPlayPutEndSound)
            {
                isPlayPutEndSound = true;
                BattleManager.Instance.PlaySound(Data.TDUnitData.UnitSoundID,UnitSoundTypeName.PutEnd);
            }
            PlayAnimation(AnimationStateName.Idle);
        }
    }
    /// <summary>
    /// Starts the jump state.
    /// </summary>
    protected virtual void    StartJumpState()
    {
        if (Data.Enable)
        {
            BattleManager.Instance.PlaySound(Data.TDUnitData.UnitSoundID,UnitSoundTypeName.JumpStart);
            PlayAnimation(AnimationStateName.StartJump);
        }
    }
    /// <summary>
    /// Ends the jump state.
    /// </summary>
    protected virtual void    EndJumpState()
    {
        if (Data.Enable)
        {
            BattleManager.Instance.PlaySound(Data.TDUnitData.UnitSoundID,UnitSoundTypeName.JumpEnd);
            PlayAnimation(AnimationStateName.EndJump);
        }
    }

    /// <summary>
    /// Moves to state.
    /// </summary>
    protected virtual void    MoveToState()
    {
        // The move itself is carried out by a queued action that receives this display.
        ActionManage.AddAction(new TAction.UnitMoveTo(this, string.Empty));
    }

    /// <summary>
    /// 小兵行走播放动作
    /// </summary>
    protected virtual void    RunState()
    {
        if (Data.Enable)
        {
            PlayAnimation(AnimationStateName.Run);
        }
    }

    /// <summary>
    /// Uns the active state.
    /// </summary>
    protected virtual void    UnActiveState()
    {
        // Works like ActiveState in reverse: both pair effects are removed and the inactive effect
        // takes their place.
        PlayAnimation(AnimationStateName.UnActive);
        BattleManager.Instance.PlaySound(Data.TDUnitData.UnitSoundID,UnitSoundTypeName.UnActive);
        if (ActiveEffectData != null)
        {
            EManage.DelEffect(ActiveEffectData);
        }
        if (UnActiveEffectData != null)
        {
            EManage.DelEffect(UnActiveEffectData);
        }
        if (!string.IsNullOrEmpty(Data.MData.UnActiveEffect))
        {
            UnActiveEffectData = EManage.ShowEffect(Data.MData.UnActiveEffect, Model.position, Quaternion.identity, Scale.localScale, gameObject.layer, string.Empty, Model);
        }
    }

    /// <summary>
    /// Wins the state.
    /// </summary>
    protected virtual void    WinState()
    {
    }
    #endregion

    #region 模型能量改变部分
    /// <summary>
    /// Ifs the enter mystriffe model.
    /// </summary>
    public override void ConfineTo(Vector3 magicArtsPos, float miniRadii, float radii)
    {
        // Distances are measured on the ground plane by zeroing y on both points, then reduced by
        // the unit's radius, so a body counts as inside once its edge reaches the ring. For
        // example, a centre distance of 5 with BodyRadiu 500 gives radius 1, so 4 is tested
        // against [miniRadii, radii].
        magicArtsPos.y = 0;
        Vector3 position = this.transform.position;
        position.y = 0;
        float mystriCenterDis = Vector3.Distance(magicArtsPos, position);
        float unitRadii = UnitRadii(Data.TDUnitData);

        mystriCenterDis -= unitRadii;
        ColorChange.ConfineTo = mystriCenterDis <= radii && mystriCenterDis >= miniRadii;
    }

    /// <summary>
    /// Units the radii.
    /// </summary>
    /// <returns>The radii.</returns>
    public static float UnitRadii(TD_UnitData uData)
    {
        // BodyRadiu is divided by 1000 and then doubled: 500 becomes 0.5 and then 1.0.
        return (uData.BodyRadiu / 1000f ) * 2;
    }
    #endregion

    #region ShadowStuff
    /// <summary>
    /// Gets the shadow object.
    /// </summary>
    /// <value>The shadow object.</value>
    GameObject ShadowObj
    {
        // The lookup is cached only once the child is found; while it is missing, every call
        // searches again and returns null.
        get
        {
            if (_shadowObj == null)
            {
                Transform tsfShadow = gameObject.transform.ByNameFind("Base_shadow");
                if (tsfShadow != null) _shadowObj = tsfShadow.gameObject;
            }
            return _shadowObj;
        }
    }

    /// <summary>
    /// Sets the shadow.
    /// </summary>
    public void SetShadow(EventsTypeName type)
    {
        // A NONE type changes nothing, and neither does a unit without a shadow child.
        if ((type != EventsTypeName.NONE) && (ShadowObj != null))
        {
            Renderer rndBeHit = ShadowObj.GetComponentInChildren<Renderer>();
            if (rndBeHit != null)
            {
                // The texture name is "Base_shadow_" plus the enum's integer value, loaded from
                // ShadowPath; a value of 2 loads Base_shadow_2.
                string shadow = "Base_shadow_" + (int)type;
                // Renderer.material gives this renderer its own material instance, so changing its
                // texture does not alter other units' shadows.
                rndBeHit.material.mainTexture = ResourceManager.Instance.LoadAsset<Texture>(ShadowPath + shadow, shadow);
            }
        }
    }

    #endregion
    #region UIStuff
    /// <summary>
    /// Gets the HP obj.
    /// </summary>
    /// <value>The HP obj.</value>
    GameObject HPObj
    {
        // When the child is missing, the error is logged and the search repeats on every call, and
        // Scale is returned so the bars still have a parent.
        get
        {
            if (_hPObj == null)
            {
                Transform hpTransform = gameObject.transform.FindChild("UIHPBar");
                _hPObj = (hpTransform != null) ? hpTransform.gameObject : null;
                if (null == _hPObj)
                {
                    GameLog.LogError(GameLog.GameLogType.Art, "UCommonDisplay HPObj. model child HP obj is not exist! model name = " + name);
                }
            }
            return (null != _hPObj) ? _hPObj : Scale.gameObject;
        }
    }

    /// <summary>
    /// Gets the show level obj.
    /// </summary>
    /// <value>The show level obj.</value>
    GameObject ShowLevelObj
    {
        // Same fallback to Scale as HPObj, but without logging.
        get
        {
            if (_showLevelObj == null)
            {
                Transform levelTransform = gameObject.transform.FindChild("UIDamageText");
                _showLevelObj = (levelTransform != null) ? levelTransform.gameObject : null;
            }
            return (_showLevelObj != null) ? _showLevelObj : Scale.gameObject;
        }
    }

    /// <summary>
    /// Inits the level bar.
    /// </summary>
    private void InitUI()
    {
        if (Data != null)
        {
            // Enemy status is judged against the local player's data and decides the bar style and
            // whether the level text is shown.
            bool ifEnemy =  BattlePlayerManage.Instance.GetMyPlayerData().IsEnemy(Data.Player);
            string path = "Prefab/Battle/UI/HPBar/";
            // The HP and shield bars load the same prefab, named from the data's bar id; id 3
            // gives Player_3_HPBar under Prefab/Battle/UI/HPBar/.
            string fileName = "Player_" + Data.MData.HPBarID + "_HPBar";

            UHPBar = UIHPBar.GetHPBar(ifEnemy, HPObj.transform, path + fileName, fileName, Data.Level);
            if (null != UHPBar)
            {
                UHPBar.name = HPObj.name + "_" + Data.ID;
            }

            // A second instance of the same prefab serves as the shield bar, told apart only by
            // its name.
            UShieldBar = UIHPBar.GetHPBar(ifEnemy, HPObj.transform, path + fileName, fileName, Data.Level);
            if (null != UShieldBar)
            {
                UShieldBar.name = "ShieldBar_" + Data.ID;
            }

            // Bar values and visibility flags are set before ShowUI runs, because ShowUI toggles
            // only the bars flagged visible.
            UIUpdateHp();
            // Level text is made for enemy units whose Mark is 0, and for king towers of either
            // side.
            if ((ifEnemy && Data.Mark == 0) || Data.Mark == HeroStateMark.KingTower)
            {
                string nameOfLVText = "Player_LV_" + Enum.GetName(typeof(LevelBarIDName), Data.MData.LevelBarID);
                ULevelText = UILevelText.GetUILevelText("Prefab/Battle/UI/LevelBar/" + nameOfLVText, nameOfLVText, ShowLevelObj.transform, ifEnemy);

                if (ULevelText != null)
                {
                    ULevelText.name = "LevelBar_" + Data.ID;
                    ShowLevelText = true;
                }
            }
            // The global UI setting then decides whether the flagged bars are actually shown.
            ShowUI(BattleManager.Instance.IsShowUI);
        }
        else
        {
            GameLog.LogError(GameLog.GameLogType.Art, "UCommonDisplay InitUI() Data == null !!!!!!!!!!!!!!");
        }
    }

    UIHPBar UHPBar;
    bool ShowHPBar = false;
    UIHPBar UShieldBar;
    bool ShowShieldBar = false;
    GameObject _hPObj = null;
    GameObject _showLevelObj = null;
    UILevelText ULevelText = null;
    bool ShowLevelText = false;

    /// <summary>
    /// Destroies the level bar.
    /// </summary>
    private void DestroyUI()
    {
        if (UHPBar != null && UHPBar.gameObject != null)
        {
            UnityEngine.Object.Destroy(UHPBar.gameObject);
        }

        if (UShieldBar != null && UShieldBar.gameObject != null)
        {
            UnityEngine.Object.Destroy(UShieldBar.gameObject);
        }

        if (ULevelText != null && ULevelText.gameObject != null)
        {
            UnityEngine.Object.Destroy(ULevelText.gameObject);
        }
        // Clearing the cached anchors makes the next InitUI search the children again.
        UHPBar = null;
        UShieldBar = null;

        _hPObj = null;
        _showLevelObj = null;
    }

    /// <summary>
    /// 更新血条
    /// </summary>
    public override void UIUpdateHp()
    {
        // Enemy guard and common towers always show their bars (ShowFull); other units show them
        // only when the values call for it.
        bool ifEnemy = BattlePlayerManage.Instance.GetMyPlayerData().IsEnemy(Data.Player);
        bool ShowFull = ifEnemy && (Data.Mark == HeroStateMark.Guard || Data.Mark == HeroStateMark.CommonTower);

        if (UShieldBar != null)
        {
            UShieldBar.HPValue = Data.ShieldRate;
            UShieldBar.SetHPLabel(Data.ShieldVal);
            if (UShieldBar.HPBar != null)
            {
                // The shield bar shows while some shield remains and the bar is either forced or
                // below its maximum. For example, ShieldVal 40 at rate 0.4 is shown.
                ShowShieldBar = (Data.ShieldVal) > 0 && (ShowFull || (Data.ShieldRate < 1f));
                NGUITools.SetActive(UShieldBar.gameObject, ShowShieldBar);
            }
        }
        if (UHPBar != null)
        {
            UHPBar.HPValue = Data.HPRate;
            UHPBar.SetHPLabel(Data.GetHp());
            if (UHPBar.HPBar != null)
            {
                // The HP bar hides on death. Otherwise it shows when forced, when damaged, or when
                // a shielded unit has lost its shield: HPRate 1, MaxShield 100 and ShieldVal 0
                // still show the bar.
                ShowHPBar = Data.IsDie() ? false : (ShowFull || (Data.HPRate < 1f) || ((Data.MaxShield > 0) && !(Data.ShieldVal > 0)));
                NGUITools.SetActive(UHPBar.gameObject, ShowHPBar);
            }
        }
        if (ULevelText != null)
        {
            // Level text is visible only at full HP, so the first point of damage hides it.
            ULevelText.gameObject.SetActive(Data.GetHp() == Data.MaxHP);
        }
        // With this flag false, later ShowUI calls leave the level text alone.
        ShowLevelText = false;
    }

    /// <summary>
    /// UIs the update level.
    /// </summary>
    private void UIUpdateLevel(string str)
    {
        // Does nothing for units that got no level text in InitUI.
        if (ULevelText != null)
        {
            ULevelText.SetText(str);
        }
    }

    /// <summary>
    /// Shows the UI.
    /// </summary>
    /// <param name="val">If set to <c>true</c> value.</param>
    public override void ShowUI(bool val)
    {
        // Only bars that UIUpdateHp last flagged visible are toggled, so hiding and showing the UI
        // again does not reveal a bar that should stay hidden.
        if (null != UHPBar && ShowHPBar && (null != UHPBar.gameObject))
        {
            UHPBar.gameObject.SetActive(val);
        }
        if (null != UShieldBar && ShowShieldBar && (null != UShieldBar.gameObject))
        {
            UShieldBar.gameObject.SetActive(val);
        }
        if (null != ULevelText && ShowLevelText && (null != ULevelText))
        {
            ULevelText.gameObject.SetActive(val);
        }
    }
    #endregion
}
