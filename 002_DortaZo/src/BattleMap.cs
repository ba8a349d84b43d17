/*
 * Loads the battle map prefab into the scene and draws a debug grid in the editor Scene view. The
 * grid has MapSizeX by MapSizeZ cells of size Scale on the XZ plane, plus two red lines across
 * rows 15 and 17.
 */
using UnityEngine;
/// <summary>
/// 绘制地图
/// </summary>
public class BattleMap : MonoBehaviour {
    public static BattleMap Instance;
    public int MapSizeX = 32;
    public int MapSizeZ = 64;
    public int Scale = 1;
    public bool ShowGrid = true;
    public Color m_Color = Color.green;

    /// <summary>
    /// Places the instance with the prefab's own local position, scale and rotation and no parent.
    /// Instance is not assigned here.
    /// </summary>
    public static void InitMap() {
        var mapPrefab = ResourceManager.Instance.LoadAsset<GameObject>("Prefab/Battle/BattleMap", "BattleMap");
        var go = GameTools.Instantiate(mapPrefab, null, mapPrefab.transform.localPosition, mapPrefab.transform.localScale, mapPrefab.transform.localRotation);
        go.name = mapPrefab.name;
    }

    void OnDrawGizmos() {
        if (ShowGrid) {
            DrawGrid();
        }
    }

    void DrawGrid() {
        Gizmos.color = m_Color;
        //Y
        for (int i = 0; i <= MapSizeX; i++) {
            // There are MapSizeX + 1 lines along Z. With the defaults that is 33 lines, each 64
            // units long.
            Gizmos.DrawLine(new Vector3(i * Scale, 0, 0), new Vector3(i * Scale, 0, MapSizeZ * Scale));
        }
        //X
        for (int i = 0; i <= MapSizeZ; i++) {
            Gizmos.DrawLine(new Vector3(0, 0, i * Scale), new Vector3(MapSizeX * Scale, 0, i * Scale));
        }

        Gizmos.color = Color.red;
        // These mark z = 15 and z = 17 (times Scale), the edges of the two-row middle band.
        Gizmos.DrawLine(new Vector3(0, 0, 15 * Scale), new Vector3(MapSizeX * Scale, 0, 15 * Scale));
        Gizmos.DrawLine(new Vector3(0, 0, 17 * Scale), new Vector3(MapSizeX * Scale, 0, 17 * Scale));
    }
}
