/*
 * Lays out the child transforms as a vertical column of rows, each itemSize below the one before.
 * For rows whose index is at most maxIndex it calls onInitializeItem, passing the same number as
 * both row and data index. Rows past maxIndex are deactivated.
 */
using UnityEngine;

/// <summary>
/// 循环列表：子物体是列表的行，自上而下每隔itemSize排开；
/// 第wrapIndex行显示第realIndex条数据，0到maxIndex之内的行交给onInitializeItem填写(数据不足的行由回调隐藏)，
/// 超出maxIndex的行隐藏。数据变化后设置maxIndex并调用Start刷新。
/// </summary>
public class UIWrapContentPlus : MonoBehaviour
{
    /// <summary>
    /// 填写一行：行物体、行序号、数据序号
    /// </summary>
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    /// <summary>
    /// 行高(像素)
    /// </summary>
    public int itemSize = 100;

    /// <summary>
    /// 最大的数据序号
    /// </summary>
    public int maxIndex = 0;

    public OnInitializeItem onInitializeItem;

    /// <summary>
    /// 重新排列所有行并逐行填写
    /// </summary>
    public void Start()
    {
        int index = 0;
        // Iterating the transform also visits inactive children, so rows hidden earlier keep their
        // slot and index.
        foreach (Transform child in transform)
        {
            // With itemSize 100, the rows sit at y = 0, -100, -200 and so on.
            child.localPosition = new Vector3(0f, -index * itemSize, 0f);
            UpdateItem(child, index);
            index++;
        }
    }

    private void UpdateItem(Transform item, int index)
    {
        if (index > maxIndex)
        {
            item.gameObject.SetActive(false);
            return;
        }

        if (onInitializeItem != null)
        {
            // This method does not activate the row; a row deactivated by an earlier pass stays
            // inactive unless the callback activates it.
            onInitializeItem(item.gameObject, index, index);
        }
    }
}
