/*
 * Tower display that keeps one effect, EData, joining its fire point to the current target's hit
 * position. Each attack removes the previous effect before showing a new one. Dying or going idle
 * also removes it, and so does a dead target or target data that no longer exists. Each frame the
 * model turns toward the target, queued actions run, and the fire point's position is copied into
 * the unit data.
 */
using UnityEngine;

public class UHellTowerDisplay : UCommonDisplay
{
    private EffectData EData;

    public UHellTowerDisplay()
    { }


    protected override void AttackState()
    {
        if (Data.Enable)
        {
            if (EData != null)
            {
                EManage.DelEffect(EData);
            }

            UCommonDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(Data.TargetID) as UCommonDisplay;

            if (display != null)
            {
                TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(Data.SkillID);

                if (skillData != null)
                {
                    EData = EManage.ShowEffect(skillData.BornEffect, FirePos.position, FirePos.localRotation, Scale.localScale, gameObject.layer, string.Empty, FirePos, display.BeHitPos);
                }
            }

            PlayAnimation(AnimationStateName.Attack, true);
        }
    }

    protected override void DieState()
    {
        if (EData != null)
        {
            EManage.DelEffect(EData);
        }

        base.DieState();
    }

    protected override void IdleState()
    {
        if (EData != null)
        {
            EManage.DelEffect(EData);
        }

        base.IdleState();
    }

    void Update()
    {
        if (Model != null)
        {
            UBaseData data = Singleton<UDataManage>.Instance.GetUData(Data.TargetID);

            if (data != null)
            {
                if (data.IsDie() && EData != null)
                {
                    EManage.DelEffect(EData);
                }

                // The model keeps turning toward a dead target even after its effect has been
                // removed.
                LookAtTarget(data.Position, false);
            }
            else if (EData != null)
            {
                EManage.DelEffect(EData);                    
            }
        }

        ActionManage.Update();

        if (FirePos != null)
        {
            Data.FirePos = FirePos.position;
        }
    }
}
