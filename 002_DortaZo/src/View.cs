/*
 * Serves as a base MonoBehaviour that receives messages routed by Controller. It forwards register
 * and remove requests, and subclasses override OnMessage to handle them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 可以接受消息的view
/// </summary>
public class View : MonoBehaviour, IView
{
    /// <summary>
    /// 接受消息
    /// </summary>
    /// <param name="message"></param>
    public virtual void OnMessage(IMessage message)
    {

    }

    protected void RegisterMessage(IView view, List<string> messages)
    {
        // A null or empty list is skipped, so the Controller is not called.
        if (messages == null || messages.Count == 0)
        {
            return;
        }

        Controller.Instance.RegisterViewCommand(view, messages.ToArray());
    }

    protected void RemoveMessage(IView view, List<string> messages)
    {
        if (messages == null || messages.Count == 0)
        {
            return;
        }

        // Should be given the same names used to register, so this view stops getting those
        // messages.
        Controller.Instance.RemoveViewCommand(view, messages.ToArray());
    }
}
