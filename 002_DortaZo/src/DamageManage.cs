/*
 * Applies skill damage between battle units. Damage(UBaseData...) packs the attacker's stats into
 * a DamagerInfo and forwards them to Damage(DamagerInfo...), which acts only in Pk battles. It
 * reads the skill's table row and hits either one unit (Additional) or the units found in a radius
 * (Range). Each hit goes through TargetDamage, which scales the damage, applies magic rate and
 * charge doubling, wakes an idle king tower, triggers death or hit reactions, records the victim
 * on the attacker and attaches the skill's buff. DoubleDamage calls TargetDamage directly and
 * skips the skill table.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Snapshot of an attacker's damage values and position, so a hit can be resolved from the stored
/// numbers.
/// </summary>
public class DamagerInfo
{
    public int ID;
    public PlayerTypeName Player;
    public int SkillID;
    public int Damage;
    public int Type;
    public int TarType;
    public Vector3 Pos;
    /// <summary>
    /// How many times this source has already dealt damage; compared with HarmTotalNum when the
    /// skill's HarmTarIgnoreFlag is 1.
    /// </summary>
    public int DamageCount;
}

public class DamageManage
{
    /// <summary>
    /// Deals the attacker's unit damage at 100 percent with no skill-count scaling, no BeHit on a
    /// kill, and buff id 0, which AddUnitBuffData ignores. Does nothing if the target has no AI.
    /// </summary>
    public static void DoubleDamage(UBaseAI damageAI, UBaseData targetData)
    {
        UBaseAI targetAI = Singleton<UAIManage>.Instance.GetUAI(targetData.ID);
        if (targetAI != null)
        {
            TargetDamage(targetAI, damageAI, damageAI.Data.TDUnitData.Damage, damageAI.Data.TDUnitData.Type, damageAI.Data.SkillID, 100, 0, 1, 0, 0);
        }
    }

    /// <summary>
    /// currentSkillTimes defaults to 1, which falls in the unscaled 1 to 5 tier in TargetDamage.
    /// </summary>
    public static bool Damage(UBaseData data, UBaseData targetData, int damageCount, int currentSkillTimes = 1)
    {
        DamagerInfo info = new DamagerInfo();
        info.ID = data.ID;
        info.Player = data.Player;
        info.SkillID = data.SkillID;
        info.Damage = data.TDUnitData.Damage;
        info.Type = data.TDUnitData.Type;
        info.TarType = data.TDUnitData.TarType;
        info.Pos = data.Position;
        info.DamageCount = damageCount;
        return Damage(info, targetData, targetData.Position, currentSkillTimes);
    }

    public static bool Damage(DamagerInfo damageInfo, UBaseData targetData, Vector3 targetRangePos,  int currentSkillTimes = 1)
    {
        bool hit = false;
        // Any other battle type, or a null info, returns false without touching a unit.
        if (damageInfo != null && BattleManager.BType == BattleType.Pk)
        {
            TD_SkillData tdSkillData = TD_SkillDataManage.Instance.GetTD_SkillData(damageInfo.SkillID);
            if (tdSkillData != null)
            {
                UBaseAI targetAI = null;
                switch (tdSkillData.HarmAreaType)
                {
                    // Additional hits one victim: the target itself for TargeAround, or the
                    // attacker's own unit for SelfAround. Other round types leave targetAI null,
                    // so nothing happens.
                    case (int)HarmAreaType.Additional:
                        if (targetData != null)
                        {
                            switch (tdSkillData.HarmAreaRoundType)
                            {
                                case (int)HarmAreaRoundType.TargeAround:
                                    targetAI = Singleton<UAIManage>.Instance.GetUAI(targetData.ID);
                                    break;
                                case (int)HarmAreaRoundType.SelfAround:
                                    targetAI = Singleton<UAIManage>.Instance.GetUAI(damageInfo.ID);
                                    break;
                            }
                        }
                        if (targetAI != null)
                        {
                            // With HarmTarIgnoreFlag 1 the skill stops once DamageCount reaches
                            // HarmTotalNum; e.g. HarmTotalNum 3 allows counts 0, 1 and 2.
                            if (tdSkillData.HarmTarIgnoreFlag != 1 || (tdSkillData.HarmTarIgnoreFlag == 1 && damageInfo.DamageCount < tdSkillData.HarmTotalNum))
                            {
                                hit = TargetDamage(targetAI, Singleton<UAIManage>.Instance.GetUAI(damageInfo.ID), damageInfo.Damage, damageInfo.Type, damageInfo.SkillID, tdSkillData.HarmRate, tdSkillData.SkillTimesFunc, currentSkillTimes, tdSkillData.HarmTarIgnoreFlag, tdSkillData.AddBuff);
                            }
                        }
                        break;
                    case (int)HarmAreaType.Range:
                        // The range centre is the target's position, or targetRangePos when there
                        // is no target, or the attacker's stored position for SelfAround; other
                        // round types keep Vector3.zero.
                        Vector3 pos = Vector3.zero;
                        switch (tdSkillData.HarmAreaRoundType)
                        {
                            case (int)HarmAreaRoundType.TargeAround:
                                if (targetData != null)
                                {
                                    pos = targetData.Position;
                                }
                                else
                                {
                                    pos = targetRangePos;
                                }
                                break;
                            case (int)HarmAreaRoundType.SelfAround:
                                pos = damageInfo.Pos;
                                break;
                        }
                        List<UBaseData> exList = new List<UBaseData>();
                        // Units this attacker has recorded through AddDamageData in TargetDamage;
                        // the list stays empty if the attacker's AI is gone.
                        UBaseAI forAI = Singleton<UAIManage>.Instance.GetUAI(damageInfo.ID);
                        if (forAI != null)
                        {
                            exList = forAI.Data.GetDamageDataList();
                        }
                        if (tdSkillData.HarmTarIgnoreFlag != 1 || (tdSkillData.HarmTarIgnoreFlag == 1 && damageInfo.DamageCount < tdSkillData.HarmTotalNum))
                        {
                            // Candidate victims around pos, bounded by the skill's radius, target
                            // filters and HarmNum, with the attacker's list passed as exList.
                            List<UBaseData> dataList = Singleton<UDataManage>.Instance.GetAccountUnitData(damageInfo.Player, damageInfo.ID, damageInfo.TarType, pos, tdSkillData.HarmTarType, tdSkillData.HarmRadius, tdSkillData.HarmSpecLimit, tdSkillData.HarmNum, exList);
                            foreach (UBaseData uData in dataList)
                            {
                                targetAI = Singleton<UAIManage>.Instance.GetUAI(uData.ID);
                                if (targetAI != null)
                                {
                                    hit = TargetDamage(targetAI, forAI, damageInfo.Damage, damageInfo.Type, damageInfo.SkillID, tdSkillData.HarmRate, tdSkillData.SkillTimesFunc, currentSkillTimes, tdSkillData.HarmTarIgnoreFlag, tdSkillData.AddBuff);
                                }
                                // With the flag set, the first successful hit ends the loop, so
                                // only one unit is damaged per call.
                                if (tdSkillData.HarmTarIgnoreFlag == 1 && hit)
                                {
                                    break;
                                }
                            }
                            // Any candidate found counts as a hit, even if every TargetDamage call
                            // returned false, e.g. when all candidates were already dead.
                            if (dataList.Count > 0)
                            {
                                hit = true;
                            }
                        }
                        break;
                }
            }
        }
        return hit;
    }

    private static bool TargetDamage(UBaseAI targetAI, UBaseAI damageAI, int damage, int damageType, int skillID, int harmRate, int skillTimesFunc, int currentSkillTimes, int harmTarIgnoreFlag, int addBuff)
    {
        bool applied = false;
        // Dead targets are skipped entirely: the call returns false and adds no record or buff.
        if (!targetAI.Data.IsDie())
        {
            int factDamage = 0;
            // This branch ignores currentSkillTimes. Integer math truncates, so damage 150 at
            // harmRate 80 gives 120.
            if (skillTimesFunc == 0)
            {
                // Damage is scaled by harmRate as a percent. Tiers: up to
                // 5 casts 1x, 6 to 10 casts 3.75x, over 10 casts 20x.
                factDamage = damage * harmRate / 100;
            }
            else if (currentSkillTimes >= 1 && currentSkillTimes <= 5)
            {
                factDamage = damage * harmRate / 100;
            }
            else if (currentSkillTimes > 5 && currentSkillTimes <= 10)
            {
                // Float math, then truncation: 150 at 80 percent is 120, and 120 times 3.75 gives
                // 450.
                factDamage = (int)(damage * harmRate / 100f * 3.75f);
            }
            else
            {
                // Same inputs here give 150 * 80 * 20 / 100 = 2400.
                factDamage = damage * harmRate * 20 / 100;
            }
            // Magic damage is then scaled by the target's MagicDamageRate percent, so 120 at a
            // rate of 50 becomes 60.
            if (damageType == (int)UnitDamageType.Magic)
            {
                factDamage = factDamage * targetAI.Data.TDUnitData.MagicDamageRate / 100;
            }

            applied = true;

            // A charged attacker doubles this hit and loses its charge buffs. DelChargeBuffData
            // reruns BuffFunction, which clears Charge, so the doubling lasts for one hit.
            if (damageAI != null && damageAI.Data.Charge)
            {
                factDamage *= 2;
                damageAI.BuffMgr.DelChargeBuffData();
            }

            // Being hit switches an inactive king tower to Active.
            if (targetAI.Data.Mark == HeroStateMark.KingTower && targetAI.Data.State == UnitState.UnActive)
            {
                targetAI.SetAIState(UnitState.Active, true);
            }

            targetAI.BeAttack(damageAI, skillID, factDamage);

            // Death is checked after BeAttack; on a kill, BeHit plays only when harmTarIgnoreFlag
            // is 1.
            if (targetAI.Data.IsDie())
            {
                targetAI.Die();
                if (harmTarIgnoreFlag == 1)
                {
                    targetAI.BeHit(skillID);
                }
            }
            else if (factDamage >= 0)
            {
                targetAI.BeHit(skillID);
            }
            // The recorded victim comes back from GetDamageDataList, which Damage passes as exList
            // on later range hits.
            if (damageAI != null)
            {
                damageAI.Data.AddDamageData(targetAI.Data);
            }

            // Added even when the target just died; ids of 0 or below are ignored by
            // AddUnitBuffData.
            targetAI.BuffMgr.AddUnitBuffData(addBuff);
        }

        return applied;
    }
}
