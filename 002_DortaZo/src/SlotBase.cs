/*
 * Shows one item's ObjectData in a UI slot through its Slot_Behavior icons and, if tips are
 * enabled, makes the slot react to presses.
 */
using UnityEngine;

public class SlotBase : MonoBehaviour
{
    [SerializeField]
    private bool _showTips;             //是否显示tips

    [SerializeField]
    private Slot_Behavior[] _iconCompList;      //道具Icon脚本组件列表

    private ObjectData _data;
    public ObjectData Data { get { return _data; } }

    public void Refresh()
    {
        SetInfo(_data);
    }

    public void SetInfo(ObjectData data)
    {
        // Null hides all icons but leaves the stored data in place, so a later Refresh shows the
        // previous item again.
        if (data == null)
        {
            foreach (Slot_Behavior icon in _iconCompList)
            {
                icon.SetEnable(false);
            }
            return;
        }

        _data = data;

        foreach (Slot_Behavior icon in _iconCompList)
        {
            icon.SetInfo(_data);
        }

        if (_showTips)
        {
            SetIconEvent();
        }
    }

    private void SetIconEvent()
    {
        // Assigning, not adding, keeps repeated SetInfo calls from stacking handlers; the collider
        // is added only when no BoxCollider is present.
        UIEventListener.Get(gameObject).onPress = OnPressIcon;
        BoxCollider b = gameObject.GetComponent<BoxCollider>();
        if (null == b)
        {
            NGUITools.AddWidgetCollider(gameObject);
        }
    }

    /// <summary>
    /// 点击了图标
    /// </summary>
    private void OnPressIcon(GameObject go, bool isPress)
    {
        if (isPress && _data != null)
        {

        }
    }
}
