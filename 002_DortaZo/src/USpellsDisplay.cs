/*
 * Display for spell units, driven by the state changes the AI sends. Entering Active spawns the
 * born effect at the unit's position for spells that don't fly. Attack plays the magic hit effect,
 * Die removes the spawned spell, and Disappear queues deletion of the unit. Data is set in
 * SetUnitData, so SetUnitDisplayState depends on that call having run first.
 */
using UnityEngine;

public class USpellsDisplay : UBaseDisplay
{
    public UCommonData Data;
    public USpellsDisplay()
    {}

    protected virtual void ActiveState()
    {
        TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(Data.SkillID);

        if (skillData != null)
        {
            // Only spells with a fly speed of zero or less spawn here; those are the same spells
            // the AI sends from Run to Die.
            if (skillData.FlySpeed <= 0)
            {
                Singleton<SpellsDataManage>.Instance.ShowSpells(Data.ID, skillData.BornEffect, Data.Position, Quaternion.identity, Vector3.one, LayerMask.NameToLayer("Default"), string.Empty);
            }
        }
    }

    protected virtual void AttackState()
    {
        TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(Data.SkillID);

        if (skillData != null && !string.IsNullOrEmpty(skillData.MagicHitEffect))
        {
            BattleManager.Instance.PlayEffect(skillData.MagicHitEffect, Data.Position, Quaternion.identity, Vector3.one, LayerMask.NameToLayer("Default"), string.Empty);
        }
    }

    /// <summary>
    /// Shakes the screen by the skill's ScreenShaking and plays its hit sound; an unknown skill ID
    /// does nothing.
    /// </summary>
    public override void BeHitState(int skillID)
    {
        TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(skillID);

        if (skillData != null)
        {
            Battle.Instance.ShockScreen(skillData.ScreenShaking);
            BattleManager.Instance.PlaySound(skillData.SkillSoundID, UnitSoundTypeName.SkillHit);
        }
    }

    protected virtual void DieState()
    {
        Singleton<SpellsDataManage>.Instance.DelSpells(ID);
    }

    protected virtual void DisappearState()
    {
        // Without an action manager, no deletion is queued.
        if (ActionManage != null)
        {
            ActionManage.AddAction(new TAction.UnitDel(ID, string.Empty));
        }
    }

    public override void SetUnitData(int id, string cacheKey)
    {
        base.SetUnitData(id, cacheKey);
        Data = Singleton<UDataManage>.Instance.GetUData(ID) as UCommonData;
    }

    public override void SetUnitDisplayState()
    {
        switch (Data.State)
        {
            case UnitState.Attack: AttackState(); break;
            case UnitState.Die: DieState(); break;
            case UnitState.Active: ActiveState(); break;
            case UnitState.Disappear: DisappearState(); break;
        }
    }
}
