/*
 * Converts positions between server units, client world units and grid cells, and finds valid drop
 * spots for cards. The map is 18 by 32 cells, each 2 client units wide and 1000 server units wide.
 * Placement checks test a candidate rect, in grid units, against fixed no-move areas and walls, a
 * tower-state zone from GetTaArea, and building footprints registered with AddBuildingArea.
 * GetMousPos snaps a world hit to the nearest free cell that fits a card. ServerPosToWordPos and
 * WordPosToServerPos can mirror the point to the other side of the map.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MapPositionManager : SingletonMonoBehaviour<MapPositionManager> {

    public float MapWidthNum { get { return 18; } }
    public float MapHeightNum { get { return 32; } }

    /// <summary>
    /// 服务器地图的机制因该稳定在这个数值为100%
    /// </summary>
    public float ServerMapGridSize { get { return 1000; } }

    /// <summary>
    /// 客户端地图的机制在这个数值的比例发生了缩放
    /// </summary>
    public float ClientMapGridSize { get { return 2; } }

    /// <summary>
    /// Example: a server speed of 1500 gives 1.5 × 2 = 3 client units.
    /// </summary>
    public float ServerSpeedToMapSpeed(int speed) {
        return (speed / 1000f) * ClientMapGridSize;
    }

    List<Rect> _notMoveArea;

    /// <summary>
    /// Building footprints keyed by unit instance ID, in grid units. They are added by
    /// AddBuildingArea, and removed singly or all at once.
    /// </summary>
    Dictionary<int, Rect> _buildingAreaMap = new Dictionary<int, Rect>();

    /// <summary>
    /// 根据服务器当前位置到服务器目标位置的距离和速度。
    /// 来计算此刻的速度。
    /// </summary>
    /// <param name="nowPos"></param>
    /// <param name="serverSpeed"></param>
    /// <param name="serverStartPos"></param>
    /// <param name="serverEndPos"></param>
    /// <returns></returns>
    public float GetSpeed(Vector3 nowPos, int serverSpeed, Vector3 serverStartPos, Vector3 serverEndPos) {
        // Squared distances are used, so the speed falls off with the square of the remaining
        // fraction. Halfway along the path gives a quarter of the full speed. If start and end are
        // equal the full speed is returned.
        var total = serverEndPos - serverStartPos;
        float totalDis = total.sqrMagnitude;
        float nowDis = (serverEndPos - nowPos).sqrMagnitude;
        if (totalDis <= 0f) {
            return (serverSpeed / 1000f) * ClientMapGridSize;
        }
        return (serverSpeed / 1000f) * ClientMapGridSize * nowDis / totalDis;
    }

    /// <summary>
    /// 世界坐标点【变更】为格子坐标点
    /// </summary>
    /// <param name="hitPos"></param>
    /// <returns></returns>
    public Vector3 WordPosToGridPos(Vector3 hitPos) {
        // Snaps to the lower corner of the cell. For example, (5.3, 0, 7.9) becomes cell (2, 3)
        // and then world point (4, 0, 6).
        hitPos = GridXYToGridPos(WordPosToGridXY(hitPos));
        return hitPos;
    }
    /// <summary>
    /// 世界坐标点【变更】为逻辑格子坐标
    /// </summary>
    /// <param name="hitPos"></param>
    /// <returns></returns>
    public Vector3 WordPosToGridXY(Vector3 hitPos) {
        hitPos /= ClientMapGridSize;
        // Only x and z are truncated. y is divided by 2 and kept as a fraction, and
        // GridXYToGridPos restores it.
        hitPos.x = (int)hitPos.x;
        hitPos.z = (int)hitPos.z;
        return hitPos;
    }
    /// <summary>
    /// 逻辑格子坐标【变更】为世界坐标点
    /// </summary>
    /// <param name="gridXY"></param>
    /// <returns></returns>
    public Vector3 GridXYToGridPos(Vector3 gridXY) {
        return gridXY * ClientMapGridSize;
    }

    public Vector3 ServerPosToGridPos(int x, int z) {
        // Example: server (2500, 3000) gives world (5, 0, 6), which snaps to (4, 0, 6).
        return WordPosToGridPos(ServerPosToWordPosInner(x, z));
    }

    /// <summary>
    /// 在map中将服务器坐标转为客户端坐标
    /// </summary>
    /// <param name="xServer"></param>
    /// <param name="zServer"></param>
    /// <returns></returns>
    public Vector3 ServerPosToWordPosInner(int xServer, int zServer) {
        Vector3 c = new Vector3(xServer, 0f, zServer);
        // Example: server (9000, 16000) gives (18, 0, 32), the far corner of the map.
        c = (c / this.ServerMapGridSize) * this.ClientMapGridSize;
        return c;
    }

    /// <summary>
    /// 客户端换服务器机制的坐标
    /// 地图的坐标点
    /// </summary>
    /// <param name="cPoint"></param>
    /// <returns></returns>
    Vector2 WordPosToServerPos(float xCPoint, float zCPoint) {
        Vector2 serverXY = new Vector2(xCPoint, zCPoint);
        // The exact inverse of ServerPosToWordPosInner. Client (18, 32) gives (9000, 16000).
        serverXY = (serverXY / this.ClientMapGridSize) * this.ServerMapGridSize;
        return serverXY;
    }


    /// <summary>
    /// 插队器的方向在客户端地图和服务器上是不一样的（转置的问题）
    /// 如果配置方向不为负责左右的配置就直接返回
    /// </summary>
    /// <param name="isTransform"></param>
    /// <param name="towerLeftOrRightID"></param>
    /// <returns></returns>
    public int GetTowerDirection(bool isTransform, int towerLeftOrRightID) {
        // Only IDs 1 and 2 swap when isTransform is true. Any other ID, or isTransform false, is
        // returned unchanged.
        if (isTransform) {
            if (towerLeftOrRightID == 1) {
                return 2;
            }
            else if (towerLeftOrRightID == 2) {
                return 1;
            }
            return towerLeftOrRightID;
        }
        return towerLeftOrRightID;
    }

    #region 客户端不可移动区域

    /// <summary>
    /// 不可移动区域
    /// </summary>
    List<Rect> NotMoveArea {
        // Built on first access and then cached, because the areas depend only on the fixed map
        // size.
        get {
            if (_notMoveArea == null) {
                _notMoveArea = new List<Rect>();
                _notMoveArea.Add(new Rect(0, 0, 6, 1));
                _notMoveArea.Add(new Rect(MapWidthNum - 6, 0, 6, 1));

                //两点左右刷怪用的
                _notMoveArea.Add(new Rect(0, 15, 3, 2));
                _notMoveArea.Add(new Rect(4, 15, 10, 2));
                _notMoveArea.Add(new Rect(15, 15, 3, 2));

                _notMoveArea.Add(new Rect(0, MapHeightNum - 1, 6, 1));
                _notMoveArea.Add(new Rect(MapWidthNum - 6, MapHeightNum - 1, 6, 1));


                //墙壁
                //左
                _notMoveArea.Add(new Rect(-1, -1, 1, MapHeightNum + 2));
                //下
                _notMoveArea.Add(new Rect(0, -1, MapWidthNum, 1));
                //右
                _notMoveArea.Add(new Rect(MapWidthNum, -1, 1, MapHeightNum + 2));
                //上
                _notMoveArea.Add(new Rect(0, MapHeightNum, MapWidthNum, 1));

                //墙的拐角
                //左下
                _notMoveArea.Add(new Rect(0, 14, 1, 1));
                //左上
                _notMoveArea.Add(new Rect(0, 17, 1, 1));
                //右下
                _notMoveArea.Add(new Rect(17, 14, 1, 1));
                //右上
                _notMoveArea.Add(new Rect(17, 17, 1, 1));
            }
            return _notMoveArea;
        }
    }

    /// <summary>
    /// Only unit data of Type 1 with a positive width and height in "w:h" Area text registers a
    /// footprint. Example: Area "4:2" at position (10, 0, 20) gives a rect at (5 − 2, 10 − 1) = (3,
    /// 9), size 4 × 2. Dictionary.Add throws if the instance ID is already registered.
    /// </summary>
    public void AddBuildingArea(int instanceID, TD_UnitData uData, Vector3 pos) {
        if ((uData == null) || (uData.Type != 1)) {
            return;
        }
        string[] strs = uData.Area.Split(':');
        if (strs.Length < 2) {
            return;
        }
        float width;
        width = strs[0].AsFloat();
        float height;
        height = strs[1].AsFloat();
        if ((width <= 0) || (height <= 0)) {
            return;
        }
        Rect area = new Rect();
        area.x = (pos.x / ClientMapGridSize) - (width / ClientMapGridSize);
        area.y = (pos.z / ClientMapGridSize) - (height / ClientMapGridSize);
        area.width = width;
        area.height = height;
        _buildingAreaMap.Add(instanceID, area);
    }

    public void RemoveBuildingArea(int instanceID) {
        // Removing an unknown ID is a no-op.
        if (_buildingAreaMap.ContainsKey(instanceID)) {
            _buildingAreaMap.Remove(instanceID);
        }
    }
    public void ClearBuildingArea() {
        _buildingAreaMap.Clear();
    }

    /// <summary>
    /// Returns the areas blocked for a tower state. Rows 21 to 32 are always blocked. Columns 0 to
    /// 9 and 9 to 18 over rows 15 to 21 are the two halves. State 1 also blocks the right half, 2
    /// the left half, 3 neither, and any other value both.
    /// </summary>
    List<Rect> GetTaArea(int tar) {
        Rect blockedRows = new Rect(0f, 21f, MapWidthNum, 11f);
        Rect leftHalf = new Rect(0f, 15f, (int)(MapWidthNum / 2), 6f);
        Rect rightHalf = new Rect((int)(MapWidthNum / 2), 15f, (int)(MapWidthNum / 2), 6f);
        List<Rect> list = new List<Rect>();
        switch (tar) {
            case 1: {
                    list.Add(blockedRows);
                    list.Add(rightHalf);
                    break;

                }
            case 2: {
                    list.Add(blockedRows);
                    list.Add(leftHalf);
                    break;

                }
            case 3: {
                    list.Add(blockedRows);
                    break;

                }
            default: {
                    list.Add(blockedRows);
                    list.Add(leftHalf);
                    list.Add(rightHalf);
                    break;
                }
        }
        return list;
    }

    /// <summary>
    /// 扎针的时候的可摆放区域
    /// </summary>
    /// <param name="cPoint"></param>
    bool Overlaps(Rect targetRect, bool isMagicArts, int towerState, bool isPveNpc = false) {
        //魔法不能放在不能放的地方
        if (isMagicArts == true) {
            // A magic card skips every check, so every cell counts as free.
            return false;
        }
        // The PvE NPC flag only skips the tower-state zones. Fixed areas and buildings are still
        // checked.
        if (isPveNpc == false) {
            foreach (var item in GetTaArea(towerState)) {
                // Unity's Rect.Overlaps uses strict comparisons, so a rect that only shares an
                // edge with an area is not blocked. For example, a 2 × 2 rect at (4, 13) touching
                // row 15 is still allowed.
                if (item.Overlaps(targetRect)) {
                    return true;
                }
            }
        }

        foreach (var item in NotMoveArea) {
            if (item.Overlaps(targetRect)) {
                return true;
            }
        }

        foreach (var item in _buildingAreaMap) {
            if (item.Value.Overlaps(targetRect)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查此格子是否在没有其他的任何对象。地图是静止的陆地
    /// </summary>
    bool IsRemovable(Vector3 hitPos, bool isMagicArts, int towerState) {
        // Both checks must pass. These tests use a single point with Contains, not a rect with
        // Overlaps.
        if (!IsRemovableTerrain(hitPos, isMagicArts) || !IsRemovableTower(hitPos, isMagicArts, towerState)) {
            return false;
        }
        return true;
    }
    bool IsRemovableTerrain(Vector3 hitPos, bool isMagicArts) {
        //魔法不能放在不能放的地方
        if (isMagicArts == true) {
            return true;
        }
        Vector2 v2 = new Vector2(hitPos.x, hitPos.z);
        foreach (var item in NotMoveArea) {
            if (item.Contains(v2)) {
                return false;
            }
        }
        foreach (var item in _buildingAreaMap) {
            if (item.Value.Contains(v2)) {
                return false;
            }
        }
        return true;
    }
    bool IsRemovableTower(Vector3 hitPos, bool isMagicArts, int towerState) {
        //魔法不能放在不能放的地方
        if (isMagicArts == true) {
            return true;
        }
        Vector2 v2 = new Vector2(hitPos.x, hitPos.z);
        foreach (var item in GetTaArea(towerState)) {
            if (item.Contains(v2)) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 获取卡片占用的层级大小
    /// </summary>
    /// <param name="cData"></param>
    /// <returns></returns>
    public Vector3 GetSize(TD_CardsData cData) {
        // A missing card, a missing unit, or an Area with fewer than two parts all fall back to a
        // 1 × 1 footprint.
        if (cData == null) {
            return Vector3.one;
        }

        TD_UnitData unitData = TD_UnitDataManage.Instance.GetTD_UnitData(cData.SummonId);
        if (unitData == null) {
            return Vector3.one;
        }
        // Splits on the first character of AppConst.Separator, whereas AddBuildingArea always
        // splits on ':'.
        var strs = unitData.Area.Split(AppConst.Separator[0]);
        if (strs.Length < 2) {
            return Vector3.one;
        }
        int x;
        // A part that does not parse leaves its size at 0.
        int.TryParse(strs[0], out x);
        int z;
        int.TryParse(strs[1], out z);
        return new Vector3(x, 0, z);
    }
    //卡片ID 塔防的状态
    public bool GetMousPos(Vector3 hitPos, TD_CardsData cData, int towerState, out Vector3 mousPos, bool isPveNpc = false) {
        Vector3 v3 = GetSize(cData);
        // CardType 2 is treated as magic, which lets the card go anywhere.
        bool isMagicArts = cData == null ? false : cData.CardType == 2;
        return GetMousPos(hitPos, out mousPos, v3, isMagicArts, towerState, isPveNpc);
    }
    public bool GetMousPos(Vector3 hitPos, out Vector3 mousPos, Vector3 cardSize, bool isMagicArts, int towerState, bool isPveNpc = false) {
        Vector3 v3 = cardSize;
        return GetMousPos(hitPos, out mousPos, v3.x, v3.z, isMagicArts, towerState, isPveNpc);
    }
    /// <summary>
    /// 吸附坐标位置
    /// 根据卡片大小进行吸附【中心点】
    /// </summary>
    /// <param name="hitPos"></param>
    /// <param name="mousPos"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="towerState">塔防的状态</param>
    public bool GetMousPos(Vector3 hitPos, out Vector3 mousPos, float width, float height, bool isMagicArts, int towerState, bool isPveNpc = false) {
        // Converts the hit to grid units and shifts it by half the card size, so it can be
        // compared with candidate lower-left corners. Example: hit (10, 0, 20) with a 2 × 2 card
        // becomes (5, 0, 10) − (1, 0, 1) = (4, 0, 9). If cell (4, 9) is free, the result is (8, 0,
        // 18) + (2, 0, 2) = (10, 0, 20), the card's center.
        hitPos.y = 0;
        hitPos = hitPos / ClientMapGridSize - new Vector3(width / 2, 0, height / 2);//卡片的中心点
        mousPos = Vector3.zero;
        float min = float.MaxValue;
        List<Vector3> exhaustivityPos = ExhaustivityPos(width, height, isMagicArts, towerState, isPveNpc);
        foreach (var item in exhaustivityPos) {
            //A.距离相当于彼此
            float distance = Vector3.Distance(hitPos, item);
            // Strict less-than means that on a tie the first candidate wins, and ExhaustivityPos
            // lists candidates column by column, x first.
            if (distance < min) {
                min = distance;
                mousPos = item * ClientMapGridSize;
                //计算卡片的中心点=【卡片的长宽】【格子长宽】【卡片中心点=卡片的长宽】
                mousPos = mousPos + new Vector3(width, 0, height) * ClientMapGridSize / 2;
            }
        }
        // Always returns true. If no cell is free, mousPos stays Vector3.zero.
        return true;
    }
    /// <summary>
    /// 详尽的找到所有的格子
    /// 根据配表的大小找到所有的格子
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    List<Vector3> ExhaustivityPos(float width, float height, bool isMagicArts, int towerState, bool isPveNpc = false) {
        List<Vector3> tmpPos = new List<Vector3>();
        // Tries all 18 × 32 = 576 lower-left corners and keeps those whose card-sized rect hits no
        // blocked area.
        for (int i = 0; i < MapWidthNum; i++) {
            for (int j = 0; j < MapHeightNum; j++) {
                if (Overlaps(new Rect(i, j, width, height), isMagicArts, towerState, isPveNpc)) {
                    continue;
                }
                tmpPos.Add(new Vector3(i, 0, j));
            }
        }
        return tmpPos;
    }
    public float MaxWidth { get { return MapWidthNum * ClientMapGridSize; } }
    public float MaxHeight { get { return MapHeightNum * ClientMapGridSize; } }

    /// <summary>
    /// 将服务器坐标转为客户端坐标
    /// true:进行翻转，地图的对面获取位置
    /// </summary>
    /// <param name="xServer"></param>
    /// <param name="zServer"></param>
    /// <param name="isReversal"></param>
    public Vector3 ServerPosToWordPos(int xServer, int zServer, bool isReversal = false) {
        // With isReversal the point is mirrored after conversion, so each side sees the other's
        // positions from its own viewpoint.
        if (isReversal) {
            Vector3 posclient = ServerPosToWordPosInner(xServer, zServer);
            return ReversalPos(posclient);
        } else {
            return ServerPosToWordPosInner(xServer, zServer);
        }
    }

    /// <summary>
    /// 将客户端坐标转为服务器坐标
    /// true:进行翻转，地图的对面获取位置
    /// </summary>
    /// <param name="cPoint"></param>
    /// <param name="isReversal"></param>
    public Vector2 WordPosToServerPos(Vector3 cPoint, bool isReversal = false) {
        // Mirroring happens before conversion, which undoes ServerPosToWordPos with the same flag.
        if (isReversal) {
            Vector3 tmpClient = ReversalPos(cPoint);
            return WordPosToServerPos(tmpClient.x, tmpClient.z);
        } else {
            return WordPosToServerPos(cPoint.x, cPoint.z);
        }
    }

    /// <summary>
    /// 翻转坐标
    /// 博格从东到西、从北到南的循序排列
    /// x
    /// x
    /// X
    /// </summary>
    /// <param name="cWordPoint"></param>
    /// <returns></returns>
    Vector3 ReversalPos(Vector3 cWordPoint) {
        Vector3 tmp = Vector3.zero;
        // Mirrors through the map's center, using a 36 × 64 world size. Example: (4, 0, 6) becomes
        // (32, 0, 58). The input y is dropped and set to 0.
        tmp.x = MaxWidth - cWordPoint.x;
        tmp.z = MaxHeight - cWordPoint.z;
        return tmp;
    }
    #endregion
}
