/*
 * Keeps one unit's skills grouped by trigger type and steps each skill through a timed state
 * machine on every Update call for that group. AddUnitSkill(triggerType) builds UnitSkill entries
 * from the unit's table row: two slots serve Attack, Cycle and MoveCycle, and one slot serves Die.
 * SetUnitSkill switches a group on or off through StartSkill. Update then moves each skill through
 * BornCD, SkillStart, PreTime, SkillRelease and SkillInterval to SkillCD and back to its default
 * state, or to None for Die skills. All waits are milliseconds since CurrentTime, scaled by the
 * unit's AttackRate. A release applies direct damage, fires projectiles, summons units or adds
 * energy, and IsSkillEnd reports when a group is back at rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitSkillManage
{
        /// <summary>
        /// AI控制对象
        /// </summary>
        private UBaseAI _AI;

        /// <summary>
        /// AI技能数据结构
        /// </summary>
        private Dictionary<SkillTriggerType, List<UnitSkill>> UnitSkillDictionary = new Dictionary<SkillTriggerType, List<UnitSkill>>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ai"></param>
        public UnitSkillManage(UBaseAI ai)
        {
                // No skills are added here. AddUnitSkill must be called for each trigger type
                // before Update or SetUnitSkill have anything to act on.
                _AI = ai;
        }

        /// <summary>
        /// 添加AI技能组
        /// </summary>
        /// <param name="triggerType"></param>
        public void AddUnitSkill(SkillTriggerType triggerType)
        {
                switch (triggerType)
                {
                       case SkillTriggerType.Attack:
                       case SkillTriggerType.Cycle:
                       case SkillTriggerType.MoveCycle:
                               // A slot id of 0 means the slot is empty, so no skill is built for
                               // it.
                               if (_AI.Data.TDUnitData.SkillId1 != 0)
                               {
                                       UnitSkill uSkill = new UnitSkill();
                                       uSkill.ID = _AI.Data.TDUnitData.SkillId1;
                                       // The skill is kept only when its TriggerType, read right
                                       // after ID is assigned, matches the requested trigger.
                                       // TriggerType is then reassigned from the table's UseType,
                                       // and that value decides the dictionary key.
                                       if (triggerType == uSkill.TriggerType)
                                       {
                                               uSkill.TriggerType = (SkillTriggerType)uSkill.TDSkillData.UseType;
                                               uSkill.CD = _AI.Data.TDUnitData.SkillCd1;
                                               uSkill.CurrentTime = Time.realtimeSinceStartup;
                                               // Starts ready (SkillStart) when the unit has
                                               // IsBornRunSkillCD 0 and a positive CD, or for
                                               // MoveCycle skills. Otherwise it first waits in
                                               // BornCD. Example: IsBornRunSkillCD 1 with CD 2000
                                               // gives BornCD, so the first use waits 2000 ×
                                               // AttackRate ms after StartSkill is first set. With
                                               // CD 0 the BornCD wait passes at once.
                                               uSkill.DefaultStateType = (_AI.Data.TDUnitData.IsBornRunSkillCD == 0 && uSkill.CD > 0) || uSkill.TriggerType == SkillTriggerType.MoveCycle ? SkillStateType.SkillStart : SkillStateType.BornCD;
                                               uSkill.StateType = uSkill.DefaultStateType;
                                               uSkill.CurrentSkillTimes = 0;
                                               uSkill.StartSkill = false;
                                               uSkill.AttackInCD = false;
                                               // Makes the first timed state restart the clock when
                                               // the skill is actually switched on, not at
                                               // creation.
                                               uSkill.IfResetCurrentTime = true;
                                               AddUnitSkill(uSkill);
                                       }
                               }
                               if (_AI.Data.TDUnitData.SkillId2 != 0)
                               {
                                       UnitSkill uSkill = new UnitSkill();
                                       uSkill.ID = _AI.Data.TDUnitData.SkillId2;
                                       if (triggerType == uSkill.TriggerType)
                                       {
                                               uSkill.TriggerType = (SkillTriggerType)uSkill.TDSkillData.UseType;
                                               uSkill.CD = _AI.Data.TDUnitData.SkillCd2;
                                               uSkill.CurrentTime = Time.realtimeSinceStartup;
                                               // Same rule as the first slot: ready at once only
                                               // without a born cooldown and with a positive CD, or
                                               // when it is a MoveCycle skill.
                                               uSkill.DefaultStateType = (_AI.Data.TDUnitData.IsBornRunSkillCD == 0 && uSkill.CD > 0) || uSkill.TriggerType == SkillTriggerType.MoveCycle ? SkillStateType.SkillStart : SkillStateType.BornCD;
                                               uSkill.StateType = uSkill.DefaultStateType;
                                               uSkill.CurrentSkillTimes = 0;
                                               uSkill.StartSkill = false;
                                               uSkill.AttackInCD = false;
                                               uSkill.IfResetCurrentTime = true;
                                               AddUnitSkill(uSkill);
                                       }
                               }
                               break;
                       case SkillTriggerType.Die:
                               if (_AI.Data.TDUnitData.DieSkillId != 0)
                               {
                                       UnitSkill uSkill = new UnitSkill();
                                       uSkill.ID = _AI.Data.TDUnitData.DieSkillId;
                                       uSkill.TriggerType = SkillTriggerType.Die;
                                       // A die skill has no cooldown. Since CD is 0, the
                                       // SkillStart condition below can never hold, so it always
                                       // begins in BornCD. That BornCD wait of 0 ms passes on the
                                       // first Update after StartSkill is set.
                                       uSkill.CD = 0;
                                       uSkill.CurrentTime = Time.realtimeSinceStartup;
                                       uSkill.DefaultStateType = _AI.Data.TDUnitData.IsBornRunSkillCD == 0 && uSkill.CD > 0 ? SkillStateType.SkillStart : SkillStateType.BornCD;
                                       uSkill.StateType = uSkill.DefaultStateType;
                                       uSkill.CurrentSkillTimes = 0;
                                       uSkill.StartSkill = false;
                                       uSkill.AttackInCD = false;
                                       uSkill.IfResetCurrentTime = true;
                                       AddUnitSkill(uSkill);
                               }
                               break;
                }
        }

        /// <summary>
        /// 添加AI技能
        /// </summary>
        /// <param name="uSkill"></param>
        private void AddUnitSkill(UnitSkill uSkill)
        {
                // A null skill is ignored. A skill whose trigger already has a group is appended,
                // so the same id added twice is stored twice.
                if (uSkill != null)
                {
                        List<UnitSkill> uSkillList = null;
                        if (!UnitSkillDictionary.ContainsKey(uSkill.TriggerType))
                        {
                                uSkillList = new List<UnitSkill>();
                                uSkillList.Add(uSkill);
                                UnitSkillDictionary.Add(uSkill.TriggerType, uSkillList);
                        }
                        else
                        {
                                UnitSkillDictionary[uSkill.TriggerType].Add(uSkill);
                        }
                }
        }

        /// <summary>
        /// 设置AI技能状态
        /// </summary>
        /// <param name="triggerType"></param>
        /// <param name="startSkill"></param>
        public void SetUnitSkill(SkillTriggerType triggerType, bool startSkill = false)
        {
                List<UnitSkill> uSkillList = null;
                // A trigger with no group leaves uSkillList null, and the call does nothing.
                UnitSkillDictionary.TryGetValue(triggerType, out uSkillList);
                if (uSkillList != null)
                {
                        foreach (UnitSkill uSkill in uSkillList)
                        {
                                // Every skill in the group gets the same flag. Update only
                                // advances BornCD and SkillStart while this flag is true.
                                uSkill.StartSkill = startSkill;
                        }
                }
        }

        /// <summary>
        /// 技能是否结束
        /// </summary>
        /// <param name="triggerType"></param>
        /// <returns></returns>
        public bool IsSkillEnd(SkillTriggerType triggerType)
        {
                // A missing or empty group counts as ended. The loop stops at the first skill
                // still running.
                bool result = true;
                List<UnitSkill> uSkillList = null;
                UnitSkillDictionary.TryGetValue(triggerType, out uSkillList);
                if (uSkillList != null)
                {
                        foreach (UnitSkill uSkill in uSkillList)
                        {
                                if (uSkill.TriggerType == SkillTriggerType.Die)
                                {
                                        // A die skill is finished only once SetSkillCDState has
                                        // moved it to None.
                                        if (uSkill.StateType != SkillStateType.None)
                                        {
                                                result = false;
                                                break;
                                        }
                                }
                                else
                                {
                                        // Any other skill is finished once it is back in the state
                                        // it started in.
                                        if (uSkill.StateType != uSkill.DefaultStateType)
                                        {
                                                result = false;
                                                break;
                                        }
                                }
                        }
                }
                return result;
        }

        /// <summary>
        /// 清除AI技能
        /// </summary>
        /// <param name="triggerType"></param>
        public void Clear(SkillTriggerType triggerType)
        {
                // Removes the whole group. Later Update, SetUnitSkill and IsSkillEnd calls for
                // this trigger treat it as empty until it is added again.
                UnitSkillDictionary.Remove(triggerType);
        }

        /// <summary>
        /// 清除AI所有技能
        /// </summary>
        public void Clear()
        {
                UnitSkillDictionary.Clear();
        }

        /// <summary>
        /// 重设当前CD时间
        /// </summary>
        /// <param name="uSkill"></param>
        private void ResetCurrentTime(UnitSkill uSkill)
        {
                // Restarts the clock only on the first call after the flag is raised at creation
                // or by SetSkillCDState. Later calls leave CurrentTime alone, so a running wait is
                // not pushed back each frame.
                if (uSkill.IfResetCurrentTime)
                {
                        uSkill.IfResetCurrentTime = false;
                        uSkill.CurrentTime = Time.realtimeSinceStartup;
                }
        }

        /// <summary>
        /// 刷新AI技能
        /// </summary>
        /// <param name="triggerType"></param>
        public void Update(SkillTriggerType triggerType)
        {
                List<UnitSkill> uSkillList = null;
                UnitSkillDictionary.TryGetValue(triggerType, out uSkillList);
                if (uSkillList != null)
                {
                        foreach (UnitSkill uSkill in uSkillList)
                        {
                                switch (uSkill.StateType)
                                {
                                       case SkillStateType.None:
                                               break;
                                       case SkillStateType.BornCD:
                                               if (uSkill.StartSkill)
                                               {
                                                       ResetCurrentTime(uSkill);
                                                       // Elapsed seconds are converted to milliseconds and
                                                       // compared with CD scaled by AttackRate. Example: CD
                                                       // 2000 and AttackRate 1.5 need 3000 ms.
                                                       if ((Time.realtimeSinceStartup - uSkill.CurrentTime) * 1000 >= uSkill.CD * _AI.Data.AttackRate)
                                                       {
                                                               uSkill.StateType = SkillStateType.SkillStart;
                                                       }
                                               }
                                               break;
                                       case SkillStateType.SkillStart:
                                               if (uSkill.StartSkill)
                                               {
                                                       ResetCurrentTime(uSkill);
                                                       BattleManager.Instance.PlaySound(uSkill.TDSkillData.SkillSoundID, UnitSoundTypeName.SkillStart, false);
                                                       _AI.Data.ClearDamageDataList();
                                                       // The clock is set again here, so PreTime,
                                                       // SkillInterval and the later cooldown are all
                                                       // measured from the moment the skill starts.
                                                       uSkill.CurrentTime = Time.realtimeSinceStartup;
                                                       uSkill.CurrentSkillTimes = 0;
                                                       uSkill.AttackInCD = false;
                                                       // Records which skill is casting before the unit is
                                                       // told to act.
                                                       _AI.Data.SkillID = uSkill.ID;
                                                       if (uSkill.TDSkillData.IsAtkAction && uSkill.TriggerType == SkillTriggerType.Attack)
                                                       {
                                                               // Only attack-triggered skills flagged IsAtkAction
                                                               // make the unit play its attack state.
                                                               _AI.DoState();
                                                       }
                                                       uSkill.StateType = SkillStateType.PreTime;
                                               }
                                               break;
                                       case SkillStateType.PreTime:
                                               // The wind-up lasts PreTimeLen × AttackRate ms from
                                               // the start. PreTime does not check StartSkill, so
                                               // once started the skill runs on even if the group
                                               // is switched off.
                                               if ((Time.realtimeSinceStartup - uSkill.CurrentTime) * 1000 >= uSkill.TDSkillData.PreTimeLen * _AI.Data.AttackRate)
                                               {
                                                       uSkill.StateType = SkillStateType.SkillRelease;
                                               }
                                               break;
                                       case SkillStateType.SkillRelease:
                                               // Each pass releases one hit. Attack, Summon and
                                               // AddPower each set the next state, and the later
                                               // call overrides the earlier one: a summon or power
                                               // gain returns the skill to SkillInterval even after
                                               // Attack sent it to SkillCD.
                                               if (uSkill.CurrentSkillTimes < uSkill.TDSkillData.SkillTimes)
                                               {
                                                       uSkill.CurrentSkillTimes++;
                                                       Attack(uSkill);
                                                       if (uSkill.TDSkillData.FlySpeed <= 0)
                                                       {
                                                               Summon(uSkill);
                                                       }
                                                       AddPower(uSkill);
                                               }
                                               else
                                               {
                                                       uSkill.StateType = SkillStateType.SkillCD;
                                                       BattleManager.Instance.PlaySound(uSkill.TDSkillData.SkillSoundID, UnitSoundTypeName.SkillEnd, false);
                                               }
                                               break;
                                       case SkillStateType.SkillInterval:
                                               // Hit n + 1 waits until PreTimeLen + n ×
                                               // SkillInterval ms after the start. Example:
                                               // PreTimeLen 500, SkillInterval 200 and SkillTimes 2
                                               // at AttackRate 1 give a second hit at 700 ms and
                                               // the cooldown at 900 ms.
                                               if ((Time.realtimeSinceStartup - uSkill.CurrentTime) * 1000 >= (uSkill.TDSkillData.PreTimeLen + uSkill.CurrentSkillTimes * uSkill.TDSkillData.SkillInterval) * _AI.Data.AttackRate)
                                               {
                                                       if (uSkill.CurrentSkillTimes >= uSkill.TDSkillData.SkillTimes)
                                                       {
                                                               uSkill.StateType = SkillStateType.SkillCD;
                                                               BattleManager.Instance.PlaySound(uSkill.TDSkillData.SkillSoundID, UnitSoundTypeName.SkillEnd, false);
                                                       }
                                                       else
                                                       {
                                                               uSkill.StateType = SkillStateType.SkillRelease;
                                                       }
                                               }
                                               break;
                                       case SkillStateType.SkillCD:
                                               // Once a hit has landed, the cooldown runs CD ×
                                               // AttackRate ms from the skill's start, so it
                                               // includes the wind-up and intervals. When nothing
                                               // landed, the skill returns to rest on this pass.
                                               if (uSkill.AttackInCD)
                                               {
                                                       if ((Time.realtimeSinceStartup - uSkill.CurrentTime) * 1000 >= uSkill.CD * _AI.Data.AttackRate)
                                                       {
                                                               SetSkillCDState(uSkill);
                                                       }
                                               }
                                               else
                                               {
                                                       SetSkillCDState(uSkill);
                                               }
                                               break;
                                }
                        }
                }
        }

        /// <summary>
        /// AI攻击
        /// </summary>
        /// <param name="uSkill"></param>
        /// <returns></returns>
        private bool Attack(UnitSkill uSkill)
        {
                bool result = true;
                UBaseData targetData = null;
                // Cycle, MoveCycle and Die skills act on the unit itself. Attack skills act on its
                // current target.
                if (uSkill.TriggerType == SkillTriggerType.Cycle || uSkill.TriggerType == SkillTriggerType.MoveCycle || uSkill.TriggerType == SkillTriggerType.Die)
                {
                        targetData = UDataManage.Instance.GetUData(_AI.Data.ID);
                }
                else
                {
                        targetData = UDataManage.Instance.GetUData(_AI.Data.TargetID);
                }

                if (targetData != null)
                {
                        if (uSkill.TDSkillData.FlySpeed <= 0)
                        {
                                // With HarmTarIgnoreFlag 1 the damage list is not cleared, and a
                                // failed hit or the target's death does not stop the skill.
                                if (uSkill.TDSkillData.HarmTarIgnoreFlag == 1)
                                {
                                        SkillAttack(targetData, uSkill.CurrentSkillTimes);
                                }
                                else
                                {
                                        _AI.Data.ClearDamageDataList();
                                        if (!SkillAttack(targetData, uSkill.CurrentSkillTimes))
                                        {
                                                // A failed hit ends the skill early, but only for a
                                                // unit with a model. A unit with ModelID 0 goes on
                                                // to the death check.
                                                if (_AI.Data.ModelID != 0)
                                                {
                                                        SetState(uSkill);
                                                        return false;
                                                }
                                        }
                                        //每次攻击后判断此次攻击是否让目标已死，是的话AI直接返回不做后续动作
                                        if (targetData.IsDie())
                                        { 
                                                // A killed target still counts as a landed hit, so
                                                // the full cooldown applies before the skill can
                                                // start again.
                                                uSkill.AttackInCD = true;
                                                SetState(uSkill);
                                                return false;
                                        }
                                }
                        }
                        else
                        {
                                if (!AddProjectile(targetData, uSkill))
                                {
                                        SetState(uSkill);
                                        return false;
                                }
                        }
                        // A landed hit or a launched projectile moves on to wait for the next hit.
                        uSkill.AttackInCD = true;
                        uSkill.StateType = SkillStateType.SkillInterval;
                }
                else
                {
                        // With no target the skill ends, and AttackInCD stays false, so SkillCD
                        // returns it to rest at once.
                        SetState(uSkill);
                        return false;
                }

                return result;
        }

        /// <summary>
        /// 召唤唤人
        /// </summary>
        /// <param name="uSkill"></param>
        private void Summon(UnitSkill uSkill)
        {
                int id = uSkill.TDSkillData.SummonId;
                // A SummonId of 0 or less, or an id with no unit row, summons nothing and leaves
                // the state Attack set.
                if (id > 0)
                {
                        var td = TD_UnitDataManage.Instance.GetTD_UnitData(id);
                        if (td != null)
                        {
                                var player = _AI.Data.Player;
                                // Spawn offsets lie around the caster at a radius of both body
                                // radii times SummonRRate percent. Example: radii 0.5 and 0.5 with
                                // SummonRRate 150 give 1.0 × 150 × 0.01 = 1.5.
                                var posLs = GameTools.SinCosStr2PointList(uSkill.TDSkillData.SummonPos, (_AI.Data.TDUnitData.BodyRadiu + td.BodyRadiu) * uSkill.TDSkillData.SummonRRate * 0.01f, player);
                                foreach (var pos in posLs)
                                {
                                        // Each summon spawns at full HP at the caster's position
                                        // plus its offset, owned by the caster's player, and
                                        // starts in the Flop state.
                                        BattlePlayerManage.Instance.CreatePVEPlayerUnit(player, _AI.Data.Position, id, _AI.Data.Position + pos, Vector3.one, Quaternion.identity, td.HP, td.HP, td.ShieldHP, td.Borntime, td.Speed, UnitState.Flop, true);
                                }
                                uSkill.AttackInCD = true;
                                uSkill.StateType = SkillStateType.SkillInterval;
                                // Turns the skill back on, which keeps the skill running even if
                                // Attack had aborted it.
                                uSkill.StartSkill = true;
                        }
                }
        }

        /// <summary>
        /// 抛射物命中后召唤
        /// </summary>
        /// <param name="targetData"></param>
        /// <param name="skillID"></param>
        public static void ProjectileSummon(UBaseData targetData, int skillID)
        {
                // A missing skill row, a SummonId of 0 or less, or a missing unit row summons
                // nothing.
                var skillData = TD_SkillDataManage.Instance.GetTD_SkillData(skillID);
                if (skillData != null)
                {
                        int id = skillData.SummonId;
                        if (id > 0)
                        {
                                var td = TD_UnitDataManage.Instance.GetTD_UnitData(id);
                                if (td != null)
                                {
                                        var player = targetData.Player;
                                        // Same radius rule as Summon, but centred on the unit hit
                                        // and owned by its player. No skill state is touched,
                                        // since there is no UnitSkill here.
                                        var posLs = GameTools.SinCosStr2PointList(skillData.SummonPos, (targetData.TDUnitData.BodyRadiu + td.BodyRadiu) * skillData.SummonRRate * 0.01f, player);
                                        foreach (var pos in posLs)
                                        {
                                                BattlePlayerManage.Instance.CreatePVEPlayerUnit(player, targetData.Position, id, targetData.Position + pos, Vector3.one, Quaternion.identity, td.HP, td.HP, td.ShieldHP, td.Borntime, td.Speed, UnitState.Flop, true);
                                        }
                                }
                        }
                }
        }

        /// <summary>
        /// 抛物线AI攻击
        /// </summary>
        /// <param name="targetData"></param>
        /// <param name="uSkill"></param>
        /// <returns></returns>
        private bool AddProjectile(UBaseData targetData, UnitSkill uSkill)
        {
                bool result = false;
                UBaseData sourceData;
                UBaseData targetDataNew = targetData;
                // Only Soldier, Bullet and Building units fire projectiles. Any other type returns
                // false, and Attack then ends the skill.
                switch (_AI.Data.TDUnitData.Type)
                {
                       case (int)UnitType.Soldier:
                       case (int)UnitType.Bullet:
                               sourceData = _AI.Data;
                               // Both ends must be alive. Otherwise the result stays false and the
                               // skill is ended.
                               if (sourceData != null && !sourceData.IsDie() && targetDataNew != null && !targetDataNew.IsDie())
                               {
                                       ProjectileAIManage.Instance.CreateProjectile(uSkill.TDSkillData.BornEffect, sourceData, sourceData, targetDataNew, uSkill.ID);
                                       result = true;
                               }
                               break;
                       case (int)UnitType.Building:
                               // Building projectiles are launched from the caster's king tower:
                               // the local tower when the target's player is an enemy of the local
                               // player, otherwise the enemy tower.
                               if (BattlePlayerManage.Instance.GetMyPlayerData().IsEnemy(targetData.Player))
                               {
                                       sourceData = UDataManage.Instance.MyKingsTowerData;
                               }
                               else
                               {
                                       sourceData = UDataManage.Instance.EnemyKingsTowerData;
                               }
                               if (sourceData != null && !sourceData.IsDie() && targetDataNew != null && !targetDataNew.IsDie())
                               {
                                       // One offset point is produced around the target for each
                                       // entry of ProjectilePos, at ProjectileRadiu, oriented by
                                       // the target's player.
                                       var posLs = GameTools.SinCosStr2PointList(uSkill.TDSkillData.ProjectilePos, uSkill.TDSkillData.ProjectileRadiu, targetData.Player);
                                       bool projectileHit = false;
                                       foreach (var pos in posLs)
                                       {
                                               // The point target copies the real target's id and
                                               // player but sits at the offset position, at rest
                                               // with state None.
                                               UCommonData newTargetData = new UCommonData();
                                               newTargetData.ID = targetDataNew.ID;
                                               newTargetData.Mark = 0;
                                               newTargetData.Player = targetDataNew.Player;
                                               newTargetData.Position = targetDataNew.Position + pos;
                                               newTargetData.Scale = Vector3.one;
                                               newTargetData.Angle = Quaternion.identity;
                                               newTargetData.FlopTime = 0;
                                               newTargetData.CoolDownTime = 0;
                                               // Uses the target's own move speed when it is
                                               // positive. Otherwise it uses the skill's FlySpeed
                                               // converted to map units.
                                               newTargetData.MoveSpeed = targetDataNew.MoveSpeed > 0 ? targetDataNew.MoveSpeed : MapPositionManager.Instance.ServerSpeedToMapSpeed(uSkill.TDSkillData.FlySpeed);
                                               newTargetData.SetState(UnitState.None);
                                               // Only the first projectile goes at the real target
                                               // and carries the caster. The others fly at offset
                                               // copies with no caster, so the first offset point
                                               // is never used on its own.
                                               ProjectileAIManage.Instance.CreateProjectile(uSkill.TDSkillData.BornEffect, sourceData, !projectileHit ? _AI.Data : null, !projectileHit ? targetDataNew : newTargetData, uSkill.ID);
                                               projectileHit = true;
                                       }
                                       result = true;
                               }
                               break;
                       case (int)UnitType.Effect:
                               break;
                       case (int)UnitType.Building_Attack:
                               break;
                }
                return result;
        }

        /// <summary>
        /// 添加圣气
        /// </summary>
        /// <param name="uSkill"></param>
        private void AddPower(UnitSkill uSkill)
        {
                // Only skills with a positive AddPower give energy. The hit effect is shown only
                // when the table names one.
                if (uSkill.TDSkillData.AddPower > 0)
                {
                        if (!string.IsNullOrEmpty(uSkill.TDSkillData.MagicHitEffect))
                        {
                                _AI.ShowEffect(uSkill.TDSkillData.MagicHitEffect);
                        }
                        BattleCardDataManager.Instance.AddEnergyValue(uSkill.TDSkillData.AddPower);
                        uSkill.AttackInCD = true;
                        uSkill.StateType = SkillStateType.SkillInterval;
                        // Like Summon, this resets the skill to SkillInterval and back on,
                        // overriding an earlier abort from Attack.
                        uSkill.StartSkill = true;
                }
        }

        /// <summary>
        /// 设置技能CD状态
        /// </summary>
        /// <param name="uSkill"></param>
        private void SetSkillCDState(UnitSkill uSkill)
        {
                if (uSkill.TriggerType == SkillTriggerType.Die)
                {
                        // Die skills end in None, which IsSkillEnd reads as finished and Update
                        // leaves alone.
                        uSkill.StateType = SkillStateType.None;
                }
                else if (uSkill.TriggerType == SkillTriggerType.Attack)
                {
                        uSkill.StateType = uSkill.DefaultStateType;
                        switch (_AI.Data.TDUnitData.Type)
                        {
                               case (int)UnitType.Soldier:
                                       break;
                               case (int)UnitType.Bullet:
                                       break;
                               case (int)UnitType.Building:
                                       // After an attack skill, a Building unit is sent back to
                                       // running. The other unit types keep their current AI
                                       // state.
                                       _AI.SetAIState(UnitState.Run, true);
                                       break;
                               case (int)UnitType.Effect:
                                       break;
                               case (int)UnitType.Building_Attack:
                                       break;
                        }
                }
                else if (uSkill.TriggerType == SkillTriggerType.MoveCycle)
                {
                        // A MoveCycle skill waits switched off until SetUnitSkill turns its group
                        // on again.
                        uSkill.StartSkill = false;
                        uSkill.StateType = uSkill.DefaultStateType;
                }
                else
                {
                        uSkill.StateType = uSkill.DefaultStateType;
                }
                // Lets the next timed state restart the clock when it is reached.
                uSkill.IfResetCurrentTime = true;
        }

        /// <summary>
        /// 设置技能状态
        /// </summary>
        /// <param name="uSkill"></param>
        private void SetState(UnitSkill uSkill)
        {
                // Aborts the current cast. It marks the cast as in cooldown, plays the end sound
                // and switches the skill off, so it waits for SetUnitSkill after returning to
                // rest.
                uSkill.StateType = SkillStateType.SkillCD;
                BattleManager.Instance.PlaySound(uSkill.TDSkillData.SkillSoundID, UnitSoundTypeName.SkillEnd, false);
                uSkill.StartSkill = false;
        }

        /// <summary>
        /// 攻击
        /// </summary>
        /// <param name="targetData"></param>
        /// <returns></returns>
        private bool SkillAttack(UBaseData targetData, int currentSkillTimes)
        {
                // Passes the current damage-list count and the index of this release on to
                // DamageManage.Damage. Its result tells Attack whether the hit succeeded.
                return DamageManage.Damage(_AI.Data, targetData, _AI.Data.GetDamageDataList().Count, currentSkillTimes);
        }
}
