/*
 * Shows or hides one red point icon for a set of function types. It listens for the red point
 * message only while enabled. It recomputes visibility on enable, on SetTypes, and on each event
 * for one of its bound types. Refresh asks TickInfoManager for each type's count and stops at the
 * first count above zero.
 */
using System;
using UnityEngine;

/// <summary>
/// 红点：绑定若干功能类型，任一功能的红点数量(TickInfoManager.GetFunctionCount)大于0时显示红点；
/// 启用期间收到这些功能的红点事件(MsgName.RedPointEvent)时重新计算。
/// </summary>
public class UIRedPoint : MonoBehaviour
{
    /// <summary>
    /// 红点图标
    /// </summary>
    [SerializeField]
    private GameObject _point;

    /// <summary>
    /// Starting empty means Refresh hides the point until types are set.
    /// </summary>
    private FunctionType[] _types = new FunctionType[0];

    /// <summary>
    /// 设置绑定的功能类型并立即刷新
    /// </summary>
    public void SetTypes(params FunctionType[] types)
    {
        // Calling with no arguments gives an empty array, which hides the point.
        _types = types;
        Refresh();
    }

    void OnEnable()
    {
        Summoner.Messenger<FunctionType>.AddListener(MsgName.RedPointEvent.ToString(), OnRedPointEvent);
        Refresh();
    }

    void OnDisable()
    {
        // Removing the listener here pairs with OnEnable, so a disabled point neither receives nor
        // handles events.
        Summoner.Messenger<FunctionType>.RemoveListener(MsgName.RedPointEvent.ToString(), OnRedPointEvent);
    }

    private void OnRedPointEvent(FunctionType type)
    {
        if (Array.IndexOf(_types, type) >= 0)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        bool show = false;
        // The loop condition includes !show, so the scan stops at the first function with a
        // positive count.
        for (int i = 0; i < _types.Length && !show; i++)
        {
            show = Singleton<TickInfoManager>.Instance.GetFunctionCount(_types[i]) > 0;
        }
        _point.SetActive(show);
    }
}
