/*
 * Keeps every battle unit's data in one singleton registry, indexed both by ID and by owning
 * player, and tracks each side's king tower and other towers as units are added. AddUData fills
 * both indexes and the tower fields, DelUData removes a unit from the two indexes, and Clear
 * empties everything. Queries walk the per-player index to build distance-sorted target lists,
 * area damage lists and path collisions. They use BattleMapDataManage to convert server distances
 * to map distances and BattlePlayerManage to tell sides apart. UpdateStreeringForce rewrites every
 * unit's StreeringForce and CollisionBuildingNum from pairwise overlaps, and InitEvent hooks
 * drag-position messages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 作战逻辑对象管理
/// </summary>
public class UDataManage : Singleton<UDataManage> {

    /// <summary>
    /// Primary index from unit ID to data. AddUData uses it to reject an ID already present, so IDs
    /// are unique across all players.
    /// </summary>
    private Dictionary<int, UBaseData> UBaseDataDictionary = new Dictionary<int, UBaseData>();
    /// <summary>
    /// The same units grouped by owning player. The target searches and the drag handler iterate
    /// this map rather than the flat one.
    /// </summary>
    private Dictionary<PlayerTypeName, Dictionary<int, UBaseData>> PlayerTypeUBaseDataDictionary = new Dictionary<PlayerTypeName, Dictionary<int, UBaseData>>();
    /// <summary>
    /// Set by AddUData for a KingTower unit not on the enemy side; a later king tower for the same
    /// side replaces it.
    /// </summary>
    private UBaseData _myKingsTowerData;
    private UBaseData _enemyKingsTowerData;
    /// <summary>
    /// Guard and CommonTower units of the local side, in add order; enemy ones go to the next list.
    /// </summary>
    private List<UBaseData> _myArenatowerDataList = new List<UBaseData>();
    private List<UBaseData> _enemyArenatowerDataList = new List<UBaseData>();

    public UDataManage()
    {

    }

    /// <summary>
    /// Creates the player's inner map on first use; a second unit with the same ID under the same
    /// player is ignored.
    /// </summary>
    private void AddPlayerTypeUData(UBaseData data)
    {
        if (PlayerTypeUBaseDataDictionary.ContainsKey(data.Player))
        {
            if (!PlayerTypeUBaseDataDictionary[data.Player].ContainsKey(data.ID))
            {
                PlayerTypeUBaseDataDictionary[data.Player].Add(data.ID, data);
            }
        }
        else
        {
            Dictionary<int, UBaseData> tDictionary = new Dictionary<int, UBaseData>();
            tDictionary.Add(data.ID, data);
            PlayerTypeUBaseDataDictionary.Add(data.Player, tDictionary);
        }
    }
    /// <summary>
    /// 己方主城
    /// </summary>
    public UBaseData MyKingsTowerData
    {
		get 
        {
            return _myKingsTowerData;
        }
    }

	/// <summary>
	///  闯关怪物主城
	/// </summary>
	public UBaseData EnemyKingsTowerData
	{
		get 
		{
            return _enemyKingsTowerData;
		}
	}

    /// <summary>
    /// 主城数据
    /// </summary>
    /// <param name="playerType"></param>
    /// <returns></returns>
    public UBaseData GetMainTowerData(PlayerTypeName playerType)
    {
        // Any player type the local player counts as an enemy gets the enemy king tower. Every
        // other type, including the local one, gets the local king tower, which is null until one
        // has been added.
        if (Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IsEnemy(playerType))
            return _enemyKingsTowerData;
        else
            return _myKingsTowerData;
    }

    /// <summary>
    ///  己方炮塔数据
    /// </summary>
    public List<UBaseData> MyArenatowerDataList
	{
		get 
		{
            return _myArenatowerDataList;
		}
    }

    /// <summary>
    ///  闯关怪物炮塔数据
    /// </summary>
    public List<UBaseData> EnemyArenatowerDataList
	{
		get 
		{
            return _enemyArenatowerDataList;
		}
    }

    /// <summary>
    /// 获取自己方所有建筑数
    /// </summary>
    /// <returns></returns>
    public List<UBaseData> MyAllTowerDataList()
    {
        // Builds a new list on each call, king tower first when set and then the arena towers in
        // add order, so callers can change it without touching the stored list.
        List<UBaseData> dateList = new List<UBaseData>();
        if (_myKingsTowerData != null)
        {
            dateList.Add(_myKingsTowerData);
        }

        foreach (UBaseData item in _myArenatowerDataList)
        {
            dateList.Add(item);
        }
        return dateList;
    }

    /// <summary>
    /// 获取对方方所有建筑数
    /// </summary>
    /// <returns></returns>
    public List<UBaseData> EnemyAllTowerDataList()
    {
        // Same layout as MyAllTowerDataList, for the enemy side.
        List<UBaseData> dateList = new List<UBaseData>();
        if (_enemyKingsTowerData != null)
        {
            dateList.Add(_enemyKingsTowerData);
        }

        foreach (UBaseData item in _enemyArenatowerDataList)
        {
            dateList.Add(item);
        }

        return dateList;
    }

	/// <summary>
	/// 添加游戏对象数据
	/// </summary>
	/// <param name="data">Data.</param>
	public bool AddUData(UBaseData data)
    {
        bool isAdd = false;
        // Null data or an ID already registered leaves everything unchanged and returns false.
        if(data != null && !this.UBaseDataDictionary.ContainsKey(data.ID))
        {
            this.UBaseDataDictionary.Add(data.ID, data);

            AddPlayerTypeUData(data);

            // Tower bookkeeping happens only when MData is present; a unit without it is still
            // indexed and still returns true.
            if (data.MData != null)
            {
                // KingTower, Guard and CommonTower units are assigned to a side by IsEnemy against
                // the local player. Guard and CommonTower share the arena lists, and any other
                // mark is not tracked as a tower.
                if (data.Mark == HeroStateMark.KingTower)
                {
                    if (Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IsEnemy(data.Player))
                    {
                        _enemyKingsTowerData = data;
                    }
                    else
                    {
                        _myKingsTowerData = data;
                    }
                }
                else if (data.Mark == HeroStateMark.Guard)
                {
                    if (Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IsEnemy(data.Player))
                    {
                        _enemyArenatowerDataList.Add(data);
                    }
                    else
                    {
                        _myArenatowerDataList.Add(data);
                    }

                }
                else if (data.Mark == HeroStateMark.CommonTower)
                {
                    if (Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IsEnemy(data.Player))
                    {
                        _enemyArenatowerDataList.Add(data);
                    }
                    else
                    {
                        _myArenatowerDataList.Add(data);
                    }
                }
            }

            isAdd = true;
        }

        return isAdd;
    }

	/// <summary>
	/// 获取指定对象数据
	/// </summary>
	/// <returns>The U data.</returns>
	/// <param name="id">Identifier.</param>
	public UBaseData GetUData(int id)
    {
        UBaseData data = null;
        // TryGetValue leaves data null for an unknown ID, and that null is what callers receive.
        this.UBaseDataDictionary.TryGetValue(id, out data);
        return data;
    }

	/// <summary>
	/// 删除对象数据
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void DelUData(int id)
    {
        if (this.UBaseDataDictionary.ContainsKey(id))
        {
            this.UBaseDataDictionary.Remove(id);
        }

        // AddUData keeps IDs unique across players, so at most one inner map holds the ID. The
        // break after removing also ends the enumeration right after the inner map is changed.
        foreach (KeyValuePair<PlayerTypeName, Dictionary<int, UBaseData>> item in PlayerTypeUBaseDataDictionary)
        {
            if(item.Value.ContainsKey(id)) 
            {
                item.Value.Remove(id);
                break;
            }
        }
    }

	/// <summary>
	/// 清除数据
	/// </summary>
	public void Clear()
    {
        PlayerTypeUBaseDataDictionary.Clear();
        UBaseDataDictionary.Clear();

        _myKingsTowerData = null;
        _enemyKingsTowerData = null;
        _enemyArenatowerDataList.Clear();
        _myArenatowerDataList.Clear();
    }

	/// <summary>
	/// 初始化事件
	/// </summary>
	public void InitEvent()
    {
        // DragObjectPosChangeEvent only runs once this has been called.
        Summoner.Messenger<DragObject>.AddListener(MsgName.DragObjectManager_DragObjectPosChange.ToName(), DragObjectPosChangeEvent);
    }

	/// <summary>
	/// 可移动物体位置更改事件
	/// </summary>
	/// <param name="dragObject">Drag object.</param>
	private void DragObjectPosChangeEvent(DragObject dragObject)
    {
        if (null != dragObject)
        {
            // A Radii of zero or less does nothing. Otherwise every unit of each player other than
            // None and the local player type gets ConfineTo through ReflectManager, whatever its
            // mark or state, with the drag position and both radii.
            if (dragObject.Radii > 0)
            {
                foreach (KeyValuePair<PlayerTypeName, Dictionary<int, UBaseData>> item in PlayerTypeUBaseDataDictionary)
                {
                    if (item.Key != PlayerTypeName.None && item.Key != Singleton<BattlePlayerManage>.Instance.SelfPlayerType)
                    {
                        Dictionary<int, UBaseData> dataDictionary = item.Value;
                        if (null != dataDictionary)
                        {
                            foreach (KeyValuePair<int, UBaseData> tower in dataDictionary)
                            {
                                UBaseData tempData = tower.Value;
                                ReflectManager.Invoke<UCommonDisplayAPI>(UCommonDisplayFunName.ConfineTo, tempData.ID, dragObject.transform.position, dragObject.MiniRadii, dragObject.Radii);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取视野范围内单位
    /// </summary>
    public List<UBaseData> GetSightData(UBaseData data, PlayerTypeName playerType, bool filterOverRiver = true)
    {
        List<UBaseData> dateList = new List<UBaseData>();
        if (null != data)
        {
            bool selfOverRiver = Singleton<BattleMapDataManage>.Instance.NotAcrossRiver(data);

            foreach (KeyValuePair<PlayerTypeName, Dictionary<int, UBaseData>> item in PlayerTypeUBaseDataDictionary)
            {
                // PlayerTypeName.None acts as a wildcard that searches all players; any other
                // value restricts the search to that player's units.
                if (playerType == PlayerTypeName.None || (playerType != PlayerTypeName.None && item.Key == playerType))
                {
                    Dictionary<int, UBaseData> dataDictionary = item.Value;
                    if (null != dataDictionary)
                    {
                        foreach (KeyValuePair<int, UBaseData> tower in dataDictionary)
                        {
                            UBaseData tempData = tower.Value;
                            if (!tempData.IsDie())
                            {
                                // Dead units are skipped, and inactive units are skipped unless
                                // they are king towers. The target must also accept the searcher's
                                // TarType via CanAttack.
                                if (tempData.State != UnitState.UnActive || tempData.Mark == HeroStateMark.KingTower)
                                {
                                    if (tempData.CanAttack(data.TDUnitData.TarType))
                                    {
                                        // Distance is measured to the target's edge, centre
                                        // distance minus its BodyRadiu, so an overlapping target
                                        // gives zero or less. Example: centres 3 apart with radius
                                        // 1 give 2.
                                        float distance = Vector3.Distance(data.Position, tempData.Position) - tempData.BodyRadiu;

                                        // 超过服务器设置攻击范围，以攻击范围为准
                                        if (data.TDUnitData.Type != BaseDataType.Town)
                                        {
                                            // This applies to a non-Town searcher with
                                            // filterOverRiver set, when NotAcrossRiver holds for
                                            // both searcher and target. The target must then also
                                            // lie in the attack band, meaning touching (distance ≤
                                            // 0) or beyond MinRange and within Range after
                                            // conversion. Otherwise it is dropped before the
                                            // search radius test.
                                            if (filterOverRiver)
                                            {
                                                if (selfOverRiver && Singleton<BattleMapDataManage>.Instance.NotAcrossRiver(tempData))
                                                {
                                                    if (!(distance <= 0 ||
                                                        (distance <= Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(data.TDUnitData.Range) &&
                                                            distance > Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(data.TDUnitData.MinRange))))
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                        }

                                        // Every kept target must be within SearchRadiu after
                                        // conversion. Its distance is stored in TempDistance on
                                        // the shared unit object, so a later query overwrites it.
                                        if (distance <= Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(data.TDUnitData.SearchRadiu))
                                        {
                                            tempData.TempDistance = distance;
                                            dateList.Add(tempData);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Ascending TempDistance puts the nearest target first.
            dateList.Sort((item1, item2) => {
                return item1.TempDistance.CompareTo(item2.TempDistance);
            });
        }

        return dateList;
    }

	/// <summary>
	/// 获取攻击范围单位
	/// </summary>
	public List<UBaseData> GetAttackRangeData(UBaseData data, PlayerTypeName playerType)
    {
        List<UBaseData> dateList = new List<UBaseData>();
        if (null != data)
        {
            foreach (KeyValuePair<PlayerTypeName, Dictionary<int, UBaseData>> item in PlayerTypeUBaseDataDictionary)
            {
                if (playerType == PlayerTypeName.None || (playerType != PlayerTypeName.None && item.Key == playerType))
                {
                    Dictionary<int, UBaseData> dataDictionary = item.Value;
                    if (null != dataDictionary)
                    {
                        foreach (KeyValuePair<int, UBaseData> tower in dataDictionary)
                        {
                            UBaseData tempData = tower.Value;
                            if (!tempData.IsDie())
                            {
                                if (tempData.State != UnitState.UnActive || tempData.Mark == HeroStateMark.KingTower)
                                {
                                    if (tempData.CanAttack(data.TDUnitData.TarType))
                                    {
                                        float distance = Vector3.Distance(data.Position, tempData.Position) - tempData.BodyRadiu;

                                        // Kept when touching, or when MinRange < distance ≤ Range
                                        // after conversion. Example: with converted MinRange 2 and
                                        // Range 6, distances -0.5 and 4 are kept while 1.5 and 7
                                        // are not.
                                        if (distance <= 0 ||
                                            (distance <= Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(data.TDUnitData.Range) &&
                                            distance > Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(data.TDUnitData.MinRange)))
                                        {
                                            tempData.TempDistance = distance;
                                            dateList.Add(tempData);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            dateList.Sort((item1, item2) => {
                return item1.TempDistance.CompareTo(item2.TempDistance);
            });
        }

        return dateList;
    }


    /// <summary>
    /// 获取指定范围，如果limit == 1 则返回血量最少的
    /// </summary>
    public List<UBaseData> GetAccountUnitData(PlayerTypeName atkPlayer, int atkID, int tarType, Vector3 pos, int harmTarType, int harmRadius, int limit, int harmNum, List<UBaseData> damageDataList)
    {
        List<UBaseData> dateList = new List<UBaseData>();

        foreach (KeyValuePair<PlayerTypeName, Dictionary<int, UBaseData>> item in PlayerTypeUBaseDataDictionary)
        {
            bool isAdd = false;
            bool isSpecial = false;
            // harmTarType picks which player's units are eligible. 0 matches EnemType(atkPlayer),
            // 1 and 2 match atkPlayer itself, and 3 takes every player but None. Any other value
            // takes none, giving an empty result.
            switch (harmTarType)
            {
                // 造成友军伤害
                case 0:
                    isAdd = item.Key == UBaseData.EnemType(atkPlayer);
                    break;
                // 造成敌军伤害
                case 1:
                    isAdd = item.Key == atkPlayer;
                    break;
                // 特定NPC
                case 2:
                    isAdd = item.Key == atkPlayer;
                    isSpecial = true;
                    break;
                // 造成所有伤害
                case 3:
                    isAdd = item.Key != PlayerTypeName.None;
                    break;
            }

            if (isAdd)
            {
                Dictionary<int, UBaseData> dataDictionary = item.Value;
                if (null != dataDictionary)
                {
                    foreach (KeyValuePair<int, UBaseData> tower in dataDictionary)
                    {
                        UBaseData tempData = tower.Value;
                        if (!tempData.IsDie())
                        {
                            if (tempData.State != UnitState.UnActive || tempData.Mark == HeroStateMark.KingTower)
                            {
                                if (tempData.CanAttack(tarType))
                                {
                                    bool tCanAdd = true;
                                    // 检测重复伤害
                                    if(null != damageDataList)
                                    {
                                        foreach(UBaseData repetitionItem in damageDataList)
                                        {
                                            if(repetitionItem.ID == tempData.ID)
                                            {
                                                tCanAdd = false;
                                                break;
                                            }
                                        }
                                    }

                                    if(tCanAdd)
                                    {
                                        // In the special mode the unit keyed by atkID is added
                                        // regardless of distance, and the scan of that player's
                                        // units stops. Units already added from that player before
                                        // it stay in the list.
                                        if(isSpecial && tower.Key == atkID)
                                        {
                                            dateList.Add(tempData);
                                            break;
                                        }

                                        // Edge distance from pos, compared against harmRadius
                                        // converted to map units.
                                        float distance = Vector3.Distance(pos, tempData.Position) - tempData.BodyRadiu;
                                        if (distance <= Singleton<BattleMapDataManage>.Instance.ServerDistanceToMapDistance(harmRadius))
                                        {
                                            dateList.Add(tempData);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Only limit 1 sorts, lowest GetHp first; otherwise the order follows dictionary
        // enumeration.
        if(limit == 1)
        {
            dateList.Sort((item1, item2) =>
            {
                return item1.GetHp().CompareTo(item2.GetHp());
            });
        }
        // harmNum 0 means no cap; otherwise the list is cut to its first harmNum entries. Example:
        // 5 hits with harmNum 3 keep the first 3, while harmNum 8 keeps all 5.
        if(dateList.Count > 0 && harmNum != 0)
        {
            dateList = dateList.GetRange(0, harmNum < dateList.Count ? harmNum : dateList.Count);
        }

        return dateList;
    }

    /// <summary>
    /// Planar distance on the XZ plane; height is ignored.
    /// </summary>
    private float Distance(Vector3 posA, Vector3 posB)
    {
        return Mathf.Sqrt((posA.x - posB.x) * (posA.x - posB.x) + (posA.z - posB.z) * (posA.z - posB.z));
    }
    /// <summary>
    /// True when either of the two points lies within objRadiu of objPos on the XZ plane; points
    /// between them are not tested.
    /// </summary>
    private bool LineIntersectsCircle(Vector3 ahead, Vector3 ahead2, Vector3 objPos, float objRadiu)
    {
        bool ret = Distance(objPos, ahead) <= objRadiu || Distance(objPos, ahead2) <= objRadiu;
        return ret;
    }
    /// <summary>
    /// 计算路径上碰到的最近的单位
    /// </summary>
    /// <param name="data"></param>
    /// <param name="ahead"></param>
    /// <param name="ahead2"></param>
    /// <returns></returns>
    public UBaseData GetNearestData(UBaseData data, Vector3 ahead, Vector3 ahead2)
    {
        UBaseData colData = null;
        if (null != data)
        {
            foreach (KeyValuePair<PlayerTypeName, Dictionary<int, UBaseData>> item in PlayerTypeUBaseDataDictionary)
            {
                Dictionary<int, UBaseData> dataDictionary = item.Value;
                if (null != dataDictionary)
                {
                    foreach (KeyValuePair<int, UBaseData> tower in dataDictionary)
                    {
                        UBaseData tempData = tower.Value;
                        // The unit itself and units on the other flying layer are ignored, so
                        // fliers are only matched with fliers and ground units with ground units.
                        if (data.ID != tempData.ID && data.IsFly() == tempData.IsFly())
                        {
                            bool collision = LineIntersectsCircle(ahead, ahead2, tempData.Position, tempData.BodyRadiu);
                            if (collision)
                            {
                                // Among hits, keeps the one with the smallest planar distance to
                                // data, and on a tie the first one found stays. The result is null
                                // when data is null or nothing is hit.
                                if (null == colData || Distance(data.Position, tempData.Position) < Distance(data.Position, colData.Position))
                                {
                                    colData = tempData;
                                }
                            }
                        }
                    }
                }
            }
        }

        return colData;
    }

    /// <summary>
    /// 更新 - 转向力量
    /// </summary>
    public void UpdateStreeringForce()
    {
        foreach (KeyValuePair<int, UBaseData> tower in UBaseDataDictionary)
        {
            // All forces and building counts are reset before the pair pass, so each call
            // recomputes them from scratch rather than adding to the previous call's values.
            tower.Value.StreeringForce = Vector3.zero;
            tower.Value.CollisionBuildingNum = 0;
        }

        // Copying the values lets the i<j loop visit each unordered pair exactly once.
        List<UBaseData> moveTower = new List<UBaseData>(UBaseDataDictionary.Values);
        for (int i = 0; i < moveTower.Count; i++)
        {
            UBaseData tempData = moveTower[i];

            MapSideType iSideType = Singleton<BattleMapDataManage>.Instance.GetMapSideType(tempData);
            bool iISMine = tempData.IsSelfPlayerType;
            bool iIsFly = tempData.IsFly();
            for (int j = i + 1; j < moveTower.Count; j++)
            {
                UBaseData disTempData = moveTower[j];
                //层级都一样碰。
                if (iIsFly == disTempData.IsFly())
                {
                    Vector3 toTowner = tempData.Position - disTempData.Position;
                    float towerSqrDistance = toTowner.sqrMagnitude;

                    // The overlap test compares squared values to avoid square roots. Example:
                    // radii 0.5 and 0.7 give 1.44, and units 1 apart have squared distance 1, so
                    // they overlap.
                    float towerRadiuSqr = Mathf.Pow(tempData.BodyRadiu + disTempData.BodyRadiu, 2);

                    // A squared distance of 0 enters this branch too; coincident units then get
                    // only the sideways push.
                    if (towerSqrDistance <= 0 || towerSqrDistance < towerRadiuSqr)
                    { //两点碰撞点在同一点上，强制计算。
                        if (tempData.TDUnitData.Type == BaseDataType.Town)
                        {
                            // Counted for whichever side of the pair is the Town unit.
                            disTempData.CollisionBuildingNum++;
                        }
                        if (disTempData.TDUnitData.Type == BaseDataType.Town)
                        {
                            tempData.CollisionBuildingNum++;
                        }

                        //若双方的速度都为0，则不做计算。
                        if (tempData.MoveSpeed <= 0 && disTempData.MoveSpeed <= 0)
                        {
                            // The building counts above are still updated before this skip.
                            continue;
                        }

                        // Push from B toward A, scaled by 1/squared distance so closer pairs push
                        // harder. Example: 0.5 apart gives 0.25 and a magnitude of 4.
                        Vector3 headingForceTowerA = towerSqrDistance > 0 ? (tempData.Position - disTempData.Position).normalized / towerSqrDistance : Vector3.zero;
                        // B's heading toward its first target, used to pick a sideways direction
                        // around it.
                        Vector3 subDisForwardTowerB = (disTempData.GetFirstTargetPostion() - disTempData.Position);
                        Vector3 subHeadingForceTowerB = subDisForwardTowerB.normalized;

                        // The sign of the Y component of the cross product picks which
                        // perpendicular of B's heading is added as a unit-length sideways push.
                        // A's push vector is not unit length, so cross can fall outside [-1, 1],
                        // and then no sideways term is added.
                        float cross = Vector3.Cross(headingForceTowerA, subHeadingForceTowerB).y;
                        Vector3 otherCross = Vector3.zero;
                        if (cross >= -1 && cross < 0)
                        {
                            otherCross = new Vector3(subHeadingForceTowerB.z, 0, -subHeadingForceTowerB.x);
                            headingForceTowerA += otherCross.normalized;
                        }
                        else if (cross == 0)
                        {
                            // An exactly zero cross, as when the vectors are parallel or one is
                            // zero, falls back to a fixed 0.3 shift along X. Its sign depends on
                            // the map side and on whether the unit belongs to the local player.
                            if (iSideType == MapSideType.Left && iISMine || iSideType != MapSideType.Left && !iISMine)
                            {
                                headingForceTowerA += new Vector3(-0.3f, 0, 0);
                            }
                            else
                            {
                                headingForceTowerA += new Vector3(0.3f, 0, 0);
                            }
                        }
                        else if (cross > 0 && cross <= 1)
                        {
                            otherCross = new Vector3(-subHeadingForceTowerB.z, 0, subHeadingForceTowerB.x);
                            headingForceTowerA += otherCross.normalized;
                        }

                        // The checks run in order. If A is stationary or heavier, only B gets the
                        // negated push. Otherwise, if B is stationary or A is lighter, only A gets
                        // it. Otherwise (equal mass, both moving) A gets the vector and B its
                        // negation.
                        if (tempData.MoveSpeed <= 0 || tempData.TDUnitData.Mass > disTempData.TDUnitData.Mass)
                        {   //tempData 权级大于 moveObj
                            disTempData.StreeringForce -= headingForceTowerA;
                        }
                        else if (disTempData.MoveSpeed <= 0 || tempData.TDUnitData.Mass < disTempData.TDUnitData.Mass)
                        {   //tempData 权级小于 moveObj                       
                            tempData.StreeringForce += headingForceTowerA;
                        }
                        else
                        {
                            tempData.StreeringForce += headingForceTowerA;
                            disTempData.StreeringForce -= headingForceTowerA;
                        }
                    }
                }
            }
        }
    }
}
