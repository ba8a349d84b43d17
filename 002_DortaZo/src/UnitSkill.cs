/*
 * Holds one unit skill's trigger, cooldown, timing and state fields.
 */
using UnityEngine;

public class UnitSkill
{
    public int ID;
    public SkillTriggerType TriggerType;
    private TD_SkillData _mTDSkillData;
    public int CD;
    public bool IfResetCurrentTime;
    public float CurrentTime;
    public SkillStateType DefaultStateType;
    public SkillStateType StateType;
    public int CurrentSkillTimes;
    public bool StartSkill;
    public bool AttackInCD;
    /// <summary>
    /// Loads the skill table row on first read and caches it; an ID of 0 never loads, so it returns
    /// null.
    /// </summary>
    public TD_SkillData TDSkillData
    {
        get
        {
            if (ID != 0 && _mTDSkillData == null)
            {
                _mTDSkillData = TD_SkillDataManage.Instance.GetTD_SkillData(ID);
            }
            return _mTDSkillData;
        }
    }
}
