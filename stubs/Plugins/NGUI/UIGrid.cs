// Stand-in for NGUI: UIGrid, which lays its active children out in cells, row by row.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    /// <summary>Cells in a row before the next row starts; 0 keeps every child in one row.</summary>
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Set to lay the children out in the next Update.</summary>
    public bool repositionNow;

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>The active children, in their order under the grid.</summary>
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                list.Add(child);
            }
        }
        return list;
    }

    /// <summary>Moves the object under the grid and lays the children out again.</summary>
    public void AddChild(Transform trans)
    {
        trans.parent = transform;
        Reposition();
    }

    /// <summary>Places each active child in its cell: left to right, rows going down.</summary>
    public void Reposition()
    {
        List<Transform> list = GetChildList();
        int x = 0;
        int y = 0;
        for (int i = 0; i < list.Count; i++)
        {
            Transform child = list[i];
            child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, child.localPosition.z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
