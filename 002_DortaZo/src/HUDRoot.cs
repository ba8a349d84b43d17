using UnityEngine;

/// <summary>
/// HUD根节点
/// </summary>
[AddComponentMenu("NGUI/Examples/HUD Root")]
public class HUDRoot : MonoBehaviour
{
    public static GameObject go; // Must be static to work with Prefabs

    /// <summary>
    /// The last HUDRoot to run Awake becomes the parent for all HUD elements.
    /// </summary>
    void Awake() { go = gameObject; }
}
