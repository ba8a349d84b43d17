/*
 * Tower AI that attacks or wakes up only in single battles. While inactive, its activation timer
 * counts down by frame time only on frames when an enemy is in attack range. Once the timer
 * reaches zero or less, the tower switches to Active.
 */
using UnityEngine;
using System.Collections.Generic;

public class UElectromagneticTowerAI : UCommonAI
{
    public UElectromagneticTowerAI(UCommonData data)
        : base(data)
    { }

    protected override void AttackState()
    {
        if (BattleManager.BType != BattleType.SINGLE)
        {
            return;
        }

        base.AttackState();
    }

    protected override void UnActiveState()
    {
        if (BattleManager.BType != BattleType.SINGLE)
        {
            return;
        }

        PlayerTypeName eType = UBaseData.EnemType(Data.Player);
        List<UBaseData> attackData = Singleton<UDataManage>.Instance.GetAttackRangeData(Data, eType);

        if (attackData.Count > 0)
        {
            // The timer pauses while no enemy is in range; it is not reset.
            Data.CurrentActiveTime -= Time.deltaTime;

            if (Data.CurrentActiveTime <= 0f)
            {
                SetAIState(UnitState.Active, true);
            }
        }
    }
}
