/*
 * Keeps a set of ObserverDelegate handlers that callers add or remove, and lets subclasses
 * broadcast a named event with arguments to all of them; T serves only to name the type in error
 * text.
 */
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// 观察者
/// </summary>
public class Observer<T>
{
    protected event ObserverDelegate EventHandler;

    /// <summary>
    /// 更新事件，是否注册
    /// </summary>
    public void UpdateEvent(bool isRegister, ObserverDelegate eventHandler)
    {
        if (isRegister)
        {
            RegisterEvent(eventHandler);
        }
        else
        {
            UnregisterEvent(eventHandler);
        }
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    public void RegisterEvent(ObserverDelegate eventHandler)
    {
        EventHandler += eventHandler;
    }

    /// <summary>
    /// 取消注册事件
    /// </summary>
    public void UnregisterEvent(ObserverDelegate eventHandler)
    {
        EventHandler -= eventHandler;
    }

    /// <summary>
    /// 通知
    /// </summary>
    protected void Notfy(string eventName, params object[] args)
    {
        try
        {
            if (EventHandler != null)
            {
                EventHandler(eventName, args);
            }
        }
        catch (Exception ex)
        {
            // A throwing handler stops the rest of the chain; its exception is rethrown wrapped,
            // tagged with typeof(T).Name and the original stack trace.
            string error = string.Format("[Error]{0}::Notfy. {1}\n{2}", typeof(T).Name, ex, ex.StackTrace);
            throw new Exception(error);
        }
    }
}
