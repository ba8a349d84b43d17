/*
 * AI for spell units. The constructor sets the spell's target to itself, sends its first state to
 * the display, adds attack and death skills, turns on the attack skill and enters Attack. Update
 * runs a handler for the current state; while the data is disabled, only Die and Disappear run.
 * SetAIState writes the state to the data and, with doState, asks the display through the
 * reflection API to refresh. Die always leads to Disappear. In single battles the unit is flagged
 * for deletion only after its death skill ends; in other battles it is flagged at once.
 */
using UnityEngine;

public class USpellsAI : UBaseAI
{
    private UCommonData _data;
    public UnitSkillManage USkillManage;

    public USpellsAI(UCommonData data)
        : base(data)
    {
        _data = data;
        _data.TargetID = _data.ID;

        DoState();

        USkillManage = new UnitSkillManage(this);
        USkillManage.AddUnitSkill(SkillTriggerType.Attack);
        USkillManage.AddUnitSkill(SkillTriggerType.Die);
        USkillManage.SetUnitSkill(SkillTriggerType.Attack, true);
        SetAIState(UnitState.Attack, true);
    }

    

    protected virtual void AttackState()
    {
        USkillManage.Update(SkillTriggerType.Attack);
        USkillManage.Update(SkillTriggerType.Cycle);
    }

    protected virtual void DieState()
    {
        if (BattleManager.BType != BattleType.SINGLE)
        {
            SetAIState(UnitState.Disappear, true);
        }
        else
        {
            USkillManage.SetUnitSkill(SkillTriggerType.Die, true);
            SetAIState(UnitState.Disappear, true);
        }
    }

    protected virtual void DisappearState()
    {
        if (BattleManager.BType != BattleType.SINGLE)
        {
            // Flags the unit for deletion and sets its state to None, a state that Update no
            // longer handles.
            _ifDel = true;
            _data.SetState(UnitState.None);
        }
        else
        {
            USkillManage.Update(SkillTriggerType.Die);

            if (USkillManage.IsSkillEnd(SkillTriggerType.Die))
            {
                _ifDel = true;
                _data.SetState(UnitState.None);
            }
        }        
    }

    protected virtual void RunState()
    { 
       TD_SkillData data=TD_SkillDataManage.Instance.GetTD_SkillData(Data.SkillID);
       // A fly speed of zero or less moves the spell from Run to Die; if no skill data is found,
       // it stays in Run.
       if (data != null && data.FlySpeed <= 0)
       {
           SetAIState(UnitState.Die, true);
       }
    }
    public UCommonData Data
    {
        get
        {
            return _data;
        }
    }
    public override void Die()
    {
        SetAIState(UnitState.Die, true);
    }

    public override void SetAIState(UnitState state, bool doState = true)
    {
        if (_data != null)
        {
            _data.SetState(state);

            if (doState)
            {
                DoState();
            }
        }
    }

    public override void DoState()
    {
        switch (_data.State)
        {
            case UnitState.Run:
            case UnitState.Attack:
            case UnitState.Die:
            case UnitState.Active:
            // Only these states notify the display; any other state is written to the data without
            // a refresh.
            case UnitState.Disappear:
                {
                    ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.SetUDisplayState, _data.ID);
                }
                break;
        }

    }

    public override void Update()
    {
        if (_data != null)
        {
            if (_data.Enable)
            {
                switch (_data.State)
                {
                    case UnitState.Attack: AttackState(); break;
                    case UnitState.Run: RunState(); break;
                    case UnitState.Die: DieState(); break;
                    case UnitState.Disappear: DisappearState(); break;
                }
            }
            else
            {
                switch (_data.State)
                {
                    case UnitState.Die: DieState(); break;
                    case UnitState.Disappear: DisappearState(); break;  
                }
            }
        }
    }
}
