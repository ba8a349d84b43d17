/*
 * Keeps a grid of cells over the battle map and tracks which cell each unit stands in and which
 * cells each building fills. World x and z become cell indices by flooring over GridSize. River
 * and off-map cells read as null, so every standing check treats them as blocked. PutLimit marks a
 * building's cells, and MoveLimit pushes a unit out of any blocked cell. The query methods work
 * out sides, river crossing and lane waypoints from the fixed river rows and each player's
 * direction. InitBattleMap must run before any other call, because every lookup reads _mapData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗地图的格子数据（MapPositionManager的18×32格，每格2个单位）：记录单位所在的格子和建筑占用的格子，
/// 回答寻路点、过河、跳河和移动限制的查询。河在第15、16行，只有第3列和第14列是桥（与MapPositionManager
/// 的不可移动区域、BattleMap画的河道一致）。Player_A从下往上走，另一方从上往下走（同UCommonData.SetNavigate）。
/// </summary>
public class BattleMapDataManage : Singleton<BattleMapDataManage>
{
    /// <summary>
    /// River and bridge positions are given as cell indices. The jump rows, the river centre line
    /// and the lane waypoints all come from these four values, so changing one moves all of them.
    /// </summary>
    const int RiverMinRow = 15;
    const int RiverMaxRow = 16;
    const int LeftBridgeColumn = 3;
    const int RightBridgeColumn = 14;

    /// <summary>
    /// 可走的格子，河里的格子为null
    /// </summary>
    private BattleMapData[,] _mapData;

    /// <summary>
    /// 单位ID -> 单位所在的格子
    /// </summary>
    private Dictionary<int, BattleMapData> _unitMapData = new Dictionary<int, BattleMapData>();

    /// <summary>
    /// 建筑单位ID -> 建筑占用的格子
    /// </summary>
    private Dictionary<int, List<BattleMapData>> _buildingMapData = new Dictionary<int, List<BattleMapData>>();

    /// <summary>
    /// World units per cell; with a size of 2, a world x of 7.9 falls in cell 3.
    /// </summary>
    private float GridSize { get { return BattleMapData.ClientMapGridSize; } }

    protected override void Init()
    {
        InitBattleMap();
    }

    /// <summary>
    /// 每场战斗开始前重建格子，清掉上一场的单位和建筑
    /// </summary>
    public void InitBattleMap()
    {
        MapPositionManager mapPosition = SingletonMonoBehaviour<MapPositionManager>.Instance;
        int width = (int)mapPosition.MapWidthNum;
        int height = (int)mapPosition.MapHeightNum;
        // _mapData is indexed [x, z], so GetLength(0) is the width and GetLength(1) the height in
        // the lookups below.
        _mapData = new BattleMapData[width, height];
        for (int x = 0; x < width; x++)
        {
            for (int z = 0; z < height; z++)
            {
                // A cell is water only inside rows 15 to 16 and away from the two bridge columns:
                // (5, 15) stays null, while (3, 15) is a bridge cell.
                bool river = z >= RiverMinRow && z <= RiverMaxRow && x != LeftBridgeColumn && x != RightBridgeColumn;
                if (!river)
                {
                    // The Rect is in cell units, not world units.
                    _mapData[x, z] = new BattleMapData(new Rect(x, z, 1, 1));
                }
            }
        }
        // Both dictionaries point into the previous grid, so they are emptied together with the
        // rebuild.
        _unitMapData.Clear();
        _buildingMapData.Clear();
    }

    #region 格子
    private int ToCell(float value)
    {
        // Math.Floor is used rather than a cast: a world x of -0.5 gives cell -1, which GetMapData
        // rejects, instead of rounding toward zero into cell 0.
        return (int)Math.Floor(value / GridSize);
    }

    /// <summary>
    /// 地图外和河里返回null
    /// </summary>
    private BattleMapData GetMapData(int x, int z)
    {
        // The range is checked before indexing, so off-map positions give null instead of an
        // exception.
        if (x < 0 || z < 0 || x >= _mapData.GetLength(0) || z >= _mapData.GetLength(1))
        {
            return null;
        }
        return _mapData[x, z];
    }

    private BattleMapData GetMapData(Vector3 pos)
    {
        return GetMapData(ToCell(pos.x), ToCell(pos.z));
    }

    /// <summary>
    /// 单位可以站的格子：可走，并且没有被别的建筑占用
    /// </summary>
    private bool CanStand(BattleMapData mapData, UBaseData data)
    {
        // null covers both water and positions off the map.
        if (mapData == null)
        {
            return false;
        }
        List<BattleMapData> ownList;
        // An occupied cell is still standable for the building that owns it, found by data.ID, so
        // its own footprint never blocks it.
        return !mapData.BuildingOccupy || (_buildingMapData.TryGetValue(data.ID, out ownList) && ownList.Contains(mapData));
    }

    /// <summary>
    /// 单位是否从下往上走
    /// </summary>
    private bool MovesUp(PlayerTypeName player)
    {
        // Only Player_A counts as moving up; every other player value is treated as moving down.
        return player == PlayerTypeName.Player_A;
    }
    #endregion

    #region 单位与建筑
    /// <summary>
    /// 记下单位当前所在的格子（单位移动后调用）
    /// </summary>
    public void AddBattleMapData(UBaseData data)
    {
        // mapData is null when the unit stands in water or off the map; the unit is then taken out
        // of its old cell and left untracked.
        BattleMapData mapData = GetMapData(data.Position);
        BattleMapData oldData;
        if (_unitMapData.TryGetValue(data.ID, out oldData))
        {
            // Staying in the same cell changes nothing, and returning early keeps the ID from
            // being added to UnitIDList twice.
            if (oldData == mapData)
            {
                return;
            }
            // The old entry is removed before the new one is added, so the Add below never meets
            // an existing key.
            oldData.UnitIDList.Remove(data.ID);
            _unitMapData.Remove(data.ID);
        }
        if (mapData != null)
        {
            mapData.UnitIDList.Add(data.ID);
            _unitMapData.Add(data.ID, mapData);
        }
    }

    /// <summary>
    /// 单位删除：从格子中移除，建筑占用的格子放开
    /// </summary>
    public void DelBattleMapData(UBaseData data)
    {
        BattleMapData mapData;
        // The cell entry and the building footprint are released separately; a unit with no entry
        // in one map simply skips that part.
        if (_unitMapData.TryGetValue(data.ID, out mapData))
        {
            mapData.UnitIDList.Remove(data.ID);
            _unitMapData.Remove(data.ID);
        }
        List<BattleMapData> buildingList;
        if (_buildingMapData.TryGetValue(data.ID, out buildingList))
        {
            foreach (BattleMapData item in buildingList)
            {
                // Each footprint cell is opened again for other units.
                item.BuildingOccupy = false;
            }
            _buildingMapData.Remove(data.ID);
        }
    }

    /// <summary>
    /// 建筑放下后占用它身体半径覆盖的格子（至少是它所在的格子），别的单位不能走进去；其他单位不占格子
    /// </summary>
    public void PutLimit(UBaseData data)
    {
        // Only Town-type units claim cells. A second call for the same ID is ignored, so the
        // footprint stays as it was at first placement.
        if (data.TDUnitData.Type != BaseDataType.Town || _buildingMapData.ContainsKey(data.ID))
        {
            return;
        }
        float radius = data.BodyRadiu;
        int cellX = ToCell(data.Position.x);
        int cellZ = ToCell(data.Position.z);
        List<BattleMapData> buildingList = new List<BattleMapData>();
        // The loops cover the bounding square of the body radius: at x 5 with radius 1.5 and
        // GridSize 2, they run from cell 1 (from 3.5) to cell 3 (from 6.5).
        for (int x = ToCell(data.Position.x - radius); x <= ToCell(data.Position.x + radius); x++)
        {
            for (int z = ToCell(data.Position.z - radius); z <= ToCell(data.Position.z + radius); z++)
            {
                BattleMapData mapData = GetMapData(x, z);
                if (mapData == null)
                {
                    // Water and off-map cells are never claimed.
                    continue;
                }
                // This is the cell centre in world units at the building's own height, so the
                // distance test is horizontal only.
                Vector3 center = new Vector3((x + 0.5f) * GridSize, data.Position.y, (z + 0.5f) * GridSize);
                // The building's own cell is always taken, even when its centre is out of reach:
                // at (4.1, 4.1) with radius 0.5 and GridSize 2, the centre of cell (2, 2) is about
                // 1.27 away, yet the cell is claimed.
                if ((x == cellX && z == cellZ) || Vector3.Distance(center, data.Position) <= radius)
                {
                    mapData.BuildingOccupy = true;
                    buildingList.Add(mapData);
                }
            }
        }
        // The ContainsKey guard above keeps this Add from meeting a duplicate ID.
        _buildingMapData.Add(data.ID, buildingList);
    }

    /// <summary>
    /// 单位走进了河里、地图外或建筑占用的格子时，把它放回相邻可站格子中最近的位置
    /// </summary>
    public void MoveLimit(UBaseData data)
    {
        int cellX = ToCell(data.Position.x);
        int cellZ = ToCell(data.Position.z);
        // A standable cell needs no correction.
        if (CanStand(GetMapData(cellX, cellZ), data))
        {
            return;
        }
        // The far edge is kept just inside the cell, so the pushed position is not read as the
        // blocked neighbour again.
        float inside = GridSize * 0.001f;
        bool found = false;
        float minDistance = float.MaxValue;
        Vector3 limitPos = data.Position;
        // The current cell and its eight neighbours are tried. The current cell fails CanStand, so
        // a unit with no standable neighbour stays where it is.
        for (int x = cellX - 1; x <= cellX + 1; x++)
        {
            for (int z = cellZ - 1; z <= cellZ + 1; z++)
            {
                if (!CanStand(GetMapData(x, z), data))
                {
                    continue;
                }
                Vector3 pos = data.Position;
                // Clamping gives the point of that cell nearest to the unit. With GridSize 2, a
                // unit at (9, 30.5) sits in water cell (4, 15). Neighbour (4, 14) gives (9,
                // 29.998) at a distance of about 0.5, and bridge cell (3, 15) gives (7.998, 30.5)
                // at about 1.0, so (4, 14) wins.
                pos.x = Mathf.Clamp(pos.x, x * GridSize, (x + 1) * GridSize - inside);
                pos.z = Mathf.Clamp(pos.z, z * GridSize, (z + 1) * GridSize - inside);
                // The squared distance keeps the same order without a square root.
                float distance = (pos - data.Position).sqrMagnitude;
                // The strict comparison keeps the first of equal candidates, in order of ascending
                // x and then z.
                if (distance < minDistance)
                {
                    minDistance = distance;
                    limitPos = pos;
                    found = true;
                }
            }
        }
        if (found)
        {
            // Only Position changes here and _unitMapData is not touched; AddBattleMapData records
            // the new cell.
            data.Position = limitPos;
        }
    }
    #endregion

    #region 查询
    /// <summary>
    /// 服务器距离（每格1000）换算为客户端距离
    /// </summary>
    public float ServerDistanceToMapDistance(int distance)
    {
        // The server distance is first divided by the server cell size and then scaled to world
        // units by GridSize.
        return distance / SingletonMonoBehaviour<MapPositionManager>.Instance.ServerMapGridSize * GridSize;
    }

    /// <summary>
    /// 单位在地图的左半边还是右半边
    /// </summary>
    public MapSideType GetMapSideType(UBaseData data)
    {
        // The split is at half the map width in world units; a unit exactly on the line counts as
        // Right.
        return data.Position.x < _mapData.GetLength(0) * GridSize / 2f ? MapSideType.Left : MapSideType.Right;
    }

    /// <summary>
    /// 单位还在自己一方的半场（没有过河中线）
    /// </summary>
    public bool NotAcrossRiver(UBaseData data)
    {
        // (15 + 16 + 1) / 2 = 16 cells, the line between the two river rows, which is z 32 with
        // GridSize 2. A unit exactly on it counts as crossed for both players.
        float riverCenter = (RiverMinRow + RiverMaxRow + 1) * GridSize / 2f;
        return MovesUp(data.Player) ? data.Position.z < riverCenter : data.Position.z > riverCenter;
    }

    /// <summary>
    /// 跳河单位走到了自己一方紧挨河的那一行
    /// </summary>
    public bool CanJump(UBaseData data)
    {
        // The jump row is 14 for the player moving up and 17 for the other player.
        return ToCell(data.Position.z) == (MovesUp(data.Player) ? RiverMinRow - 1 : RiverMaxRow + 1);
    }

    /// <summary>
    /// 跳河单位已经越过了河
    /// </summary>
    public bool CanEndJump(UBaseData data)
    {
        int cellZ = ToCell(data.Position.z);
        // The jump ends once the unit is past the far river row: row 17 or more going up, row 14
        // or less going down.
        return MovesUp(data.Player) ? cellZ > RiverMaxRow : cellZ < RiverMinRow;
    }

    /// <summary>
    /// 一路的导航点：桥头、桥尾、该路的敌方副塔、敌方主塔。side是从该玩家看的左右路：
    /// 往上走的玩家MyTreasureBox走左桥，往下走的玩家MyTreasureBox走右桥
    /// </summary>
    public List<Vector3> GetNavigatePos(PlayerTypeName player, MapSideType side)
    {
        bool movesUp = MovesUp(player);
        // The two conditions are compared as booleans. Moving up with MyTreasureBox, or moving
        // down with any other side value, picks the left bridge.
        bool leftLane = (side == MapSideType.MyTreasureBox) == movesUp;
        // This is the x of the bridge column centre: 7 for the left bridge and 29 for the right
        // one with GridSize 2.
        float x = ((leftLane ? LeftBridgeColumn : RightBridgeColumn) + 0.5f) * GridSize;
        // These are the river edges in world z: 30 and 34 with GridSize 2.
        float riverBottom = RiverMinRow * GridSize;
        float riverTop = (RiverMaxRow + 1) * GridSize;
        PlayerTypeName enemy = UBaseData.EnemType(player);
        BattlePlayerManage playerManage = Singleton<BattlePlayerManage>.Instance;

        List<Vector3> navigatePos = new List<Vector3>();
        // Waypoints are in travel order: near bank, then far bank, then the towers. The bridge
        // points are at height 0.
        navigatePos.Add(new Vector3(x, 0, movesUp ? riverBottom : riverTop));
        navigatePos.Add(new Vector3(x, 0, movesUp ? riverTop : riverBottom));
        // The enemy arena towers are stored left (index 0) then right (index 1).
        navigatePos.Add(playerManage.GetArenatowerPosition(enemy, leftLane ? 0 : 1));
        navigatePos.Add(playerManage.GetKingstowerPosition(enemy));
        return navigatePos;
    }
    #endregion
}
