/*
 * Adds a copy of the given prefab under the HUD root that follows this object's transform, and
 * returns it. Without a HUD root, it removes this component and returns null.
 */
using UnityEngine;

/// <summary>
/// 战斗中用于展示冷却时间UI的动态挂载脚本
/// </summary>
public class UICoolDown : MonoBehaviour
{
    public float CoolDownTime;

    public virtual GameObject Init(GameObject prefab)
    {
        GameObject HUDTextObject = null;
        if (HUDRoot.go == null)
        {
            Destroy(this);
            return HUDTextObject;
        }

        GameObject go = NGUITools.AddChild(HUDRoot.go, prefab);

        if (go != null)
        {
            UIFollowTarget follow = go.AddComponent<UIFollowTarget>();
            follow.target = this.transform;
            HUDTextObject = go;
        }

        return go;
    }
}
