/*
 * Holds per-unit battle data on top of UBaseData and answers targeting and path questions from the
 * unit's table row in TDUnitData. CanAttack and IsFly both classify the unit by
 * TDUnitData.MovType. SetNavigate rebuilds the TargetPostion waypoint list from the battle map's
 * navigation points and keeps only the points the unit has not yet passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UCommonData : UBaseData
{
        /// <summary>
        /// 等级
        /// </summary>
        public int Level
        {
                get
                {
                        // Returns 0 when no table row is attached, instead of reading Lv from a
                        // null row.
                        int level = 0;
                        if (TDUnitData != null)
                                level = TDUnitData.Lv;
                        return level;
                }
        }

        //抛射物飞行时间
        public float FlopTime;
        //CD时间
        public float CoolDownTime;
        //当前CD时间
        public float CurrentCoolDownTime;
        //当前激活时间
        public float CurrentActiveTime;
        //当前持续3时间(必杀)
        public float CurrentMainActiveTime;
        //当前持续时间(据点占领)
        public float CurrentDurationTime;
        //当前次数
        public int CurrentDurationCount;
        //据点伤害
        public int DurationHurt;
        //狙击死神播放技能攻击动作下标
        public bool PlaySkill_1;

        /// <summary>
        /// 检查是否能攻击
        /// </summary>
        /// <param name="tarType">1：地面 2:空中 3地空通吃</param>
        /// <returns></returns>
        public override bool CanAttack(int tarType)
        {
                bool bCanAttack = false;
                // A dead unit or one with ModelID 0 can never be attacked. A tarType outside 0 to
                // 3 matches no case and also leaves the result false.
                if (!IsDie() && ModelID != 0)
                {
                        switch (tarType)
                        {
                               // tarType 0 hits anything. MovType 1 and 4 are ground, 2 is air,
                               // and 3 counts as both, so it can be hit by ground and by air
                               // attackers; tarType 3 hits ground and air alike.
                               case 0:
                                       bCanAttack = true;
                                       break;
                               case 1:
                                       bCanAttack = this.TDUnitData.MovType == 1 || this.TDUnitData.MovType == 3 || this.TDUnitData.MovType == 4;
                                       break;
                               case 2:
                                       bCanAttack = this.TDUnitData.MovType == 2 || this.TDUnitData.MovType == 3;
                                       break;
                               case 3:
                                       bCanAttack = this.TDUnitData.MovType == 1 || this.TDUnitData.MovType == 2 || this.TDUnitData.MovType == 3 || this.TDUnitData.MovType == 4;
                                       break;
                        }
                }
                return bCanAttack;
        }

        /// <summary>
        /// 是否是空军
        /// </summary>
        /// <returns></returns>
        public override bool IsFly()
        {
                // Starts as true, so a dead unit, a unit with ModelID 0, or a MovType not listed
                // below all count as flying. Only MovType 1, 3 and 4 count as ground.
                bool isFly = true;
                if (!IsDie() && ModelID != 0)
                {
                        switch (TDUnitData.MovType)
                        {
                               case 0:
                               case 2:
                                       break;
                               case 1:
                               case 3:
                               case 4:
                                       isFly = false;
                                       break;
                        }
                }
                return isFly;
        }

        /// <summary>
        /// 计算兵路径
        /// </summary>
        public void SetNavigate(bool filterOverRiver = false)
        {
                // With zoomFactor 2 the midline sits at x = 18. A Player_A unit at x = 10 gives 10
                // <= 18, so it is on its own side (MyTreasureBox). For the other player, its own
                // side is x >= 18.
                float zoomFactor = 2f;
                MapSideType mapSideType = Player != PlayerTypeName.Player_A ?
                (Position.x >= 9f * zoomFactor ? MapSideType.MyTreasureBox : MapSideType.EnemyTreasureBox) :
                (Position.x <= 9f * zoomFactor ? MapSideType.MyTreasureBox : MapSideType.EnemyTreasureBox);
                // Cleared first so the list holds only points chosen for the current position, not
                // ones left over from an earlier call.
                TargetPostion.Clear();
                List<Vector3> lsSrc = BattleMapDataManage.Instance.GetNavigatePos(Player, mapSideType);
                int iBeginIndex = 0;
                // Skips the first navigation point when filterOverRiver is set, or for units with
                // PathFindType 1 that are not jump units (IsJumpType other than 1).
                if ((TDUnitData.PathFindType == 1 && TDUnitData.IsJumpType != 1) || filterOverRiver)
                        iBeginIndex = 1;
                for (int i = iBeginIndex; i < lsSrc.Count; i++)
                {
                        // Keeps only points still ahead along z. For Player_A these are points
                        // with z at or above the unit's z; for the other player, points at or
                        // below it.
                        bool bAdd = Player != PlayerTypeName.Player_A ? Position.z >= lsSrc[i].z : Position.z <= lsSrc[i].z;
                        //单位相对导航点
                        if (bAdd)
                                TargetPostion.Add(lsSrc[i]);
                }
        }

        public bool Isfollowing()
        {
                // True when this unit belongs to the same player type as the local player's data.
                return Player == BattlePlayerManage.Instance.GetMyPlayerData().PlayerType;
        }
}
