// Stand-in for NGUI: UITable, which stacks its active children downwards by their widget heights.
using UnityEngine;

public class UITable : MonoBehaviour
{
    /// <summary>Places each active child below the one before, in their order under the table.</summary>
    public void Reposition()
    {
        Transform t = transform;
        float y = 0f;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            child.localPosition = new Vector3(0f, y, child.localPosition.z);
            UIWidget widget = child.GetComponent<UIWidget>();
            if (widget != null)
            {
                y -= widget.height;
            }
        }
    }
}
