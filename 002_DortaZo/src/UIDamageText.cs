/*
 * Init adds the floating-text prefab under the HUD root, keeps its HUDText and makes the copy
 * follow this transform. Destroying this component also destroys the HUDText's object. Without a
 * HUD root, Init removes this component instead.
 */
using UnityEngine;
/// <summary>
/// 伤害飘字
/// </summary>
public class UIDamageText : MonoBehaviour
{
    /// <summary>
    /// 飘字Prefab
    /// </summary>
    public GameObject HUDTextPrefab;
    /// <summary>
    /// 飘字挂点
    /// </summary>
    private HUDText mText;
    public HUDText HudText { get { return mText; } }

    public void Init()
    {
        if (HUDRoot.go == null)
        {
            Destroy(this);
            return;
        }
        GameObject go = NGUITools.AddChild(HUDRoot.go, HUDTextPrefab);
        mText = go.GetComponentInChildren<HUDText>();
        UIFollowTarget follow = go.AddComponent<UIFollowTarget>();
        follow.target = this.transform;
    }

    private void OnDestroy()
    {
        if (mText != null)
        {
            Destroy(mText.gameObject);
        }
    }
}
