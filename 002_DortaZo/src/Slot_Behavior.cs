/*
 * Base for UI slots: a subclass turns an ObjectData into a display in SetInfo, and SetEnable shows
 * or hides the GameObject.
 */
using UnityEngine;

public abstract class Slot_Behavior : MonoBehaviour
{
    // 这个分栏设置 数据的解析
    public abstract void SetInfo(ObjectData data);

    // 这个分栏设置 数据的显示
    public virtual void SetEnable(bool isAction)
    {
        gameObject.SetActive(isAction);
    }
}
