/*
 * Describes one map cell: its rectangle, a string key built from its grid coordinates, a building
 * flag, and the IDs of units standing on it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleMapData {

    /// <summary>
    /// Read from AppConst. It must be nonzero, or GetID divides by zero.
    /// </summary>
    public static float ClientMapGridSize { get { return AppConst.ClientMapGridSize; } }

    /// <summary>
    ///  格子的主键
    /// </summary>
    public string ID { get; private set; }

    /// <summary>
    /// 格子的衣服
    /// </summary>
    public Rect RectData { get; private set; }

    /// <summary>
    /// 当前所占用的建筑物id
    /// </summary>
    public bool BuildingOccupy = false;
    /// <summary>
    /// 单位id列表
    /// </summary>
    public List<int> UnitIDList = new List<int>();

    public BattleMapData(Rect rect) {
        // Scaling the grid origin up and then dividing it back cancels out (up to float rounding),
        // so a rect at (3, 4) gets ID "3_4".
        ID = GetID(new Vector3(rect.x * ClientMapGridSize, 0, rect.y * ClientMapGridSize));
        RectData = rect;
        BuildingOccupy = false;
    }

    /// <summary>
    /// The casts truncate toward zero, so any x in (-1, 1) grid cells maps to column 0.
    /// </summary>
    public static string GetID(Vector3 pos) {
        int x = (int)(pos.x / ClientMapGridSize);
        int y = (int)(pos.z / ClientMapGridSize);
        return x + "_" + y;
    }

    /// <summary>
    /// 判断是否有单位没有占领  务器中的 isLimit
    /// </summary>
    /// <returns></returns>
    public bool UnitOccupy() {
        // True as soon as any unit ID is listed. Duplicate IDs are not filtered.
        return UnitIDList.Count == 0 ? false : true;
    }
}
