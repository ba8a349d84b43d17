/*
 * Shop chest slot holding an icon texture and an int-keyed SetInfo entry.
 */
using UnityEngine;

/// <summary>
/// 卡箱Slot商城脚本
/// </summary>
public class ShoppingChestItem : MonoBehaviour
{

    [SerializeField]
    private UITexture _iconTexture;

    public void SetInfo(int id)
    {

    }
}
