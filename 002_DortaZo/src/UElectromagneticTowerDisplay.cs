/*
 * Tower display that, on entering attack with its data enabled, queues a born-effect action from
 * its fire point to the target's hit position and plays the attack animation. The effect is
 * skipped when the target display or the effect name is missing, but the animation still plays.
 * Each frame it runs the queued actions and copies the fire point's world position into the unit
 * data.
 */
using UnityEngine;

public class UElectromagneticTowerDisplay : UCommonDisplay
{
    public UElectromagneticTowerDisplay()
    {}
    protected override void AttackState()
    {
        if (Data.Enable)
        {
            UCommonDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(Data.TargetID) as UCommonDisplay;

            if (display != null)
            {
                TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(Data.SkillID);

                if (skillData != null && !string.IsNullOrEmpty(skillData.BornEffect))
                {
                    ActionManage.AddAction(new TAction.UnitEffect(EManage, skillData.BornEffect, FirePos.position, FirePos.localRotation, Scale.localScale, gameObject.layer, string.Empty, FirePos, display.BeHitPos, string.Empty));
                }
            }

            PlayAnimation(AnimationStateName.Attack, true);
        }
    }

    void Update()
    {
        ActionManage.Update();
        
        if (FirePos != null)
        {
            Data.FirePos = FirePos.position;
        }
    }
}
