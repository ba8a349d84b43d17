/*
 * Gives each T one lazily created shared instance that carries the same register, unregister and
 * Notfy event mechanism as Observer. The first read of Instance builds the object and calls Init
 * on it once, so subclasses put their setup in an Init override. Handlers belong to that instance,
 * so subscribers and notifications go through Instance.
 */
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// 基类，单例模式，观察者模式
/// </summary>
public class SingletonObserver<T> where T : class
{
    private static T _instance;

    private static readonly object _instanceLock = new object();

    protected event ObserverDelegate EventHandler;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        // Passing true lets CreateInstance use a non-public parameterless
                        // constructor; the repeated null check inside the lock stops two threads
                        // that both saw null from each creating one.
                        _instance = (T)Activator.CreateInstance(typeof(T),true);
                        ((_instance as SingletonObserver<T>)).Init();
                    }
                }
            }

            return _instance;
        }
    }

    protected virtual void Init()
    {
    }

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

    public void RegisterEvent(ObserverDelegate eventHandler)
    {
        EventHandler += eventHandler;
    }

    public void UnregisterEvent(ObserverDelegate eventHandler)
    {
        EventHandler -= eventHandler;
    }

    protected void Notfy(string eventName, params object[] args)
    {
        try
        {
            if (EventHandler != null)
            {
                EventHandler(eventName, args);
            }
        }
        catch (Exception e)
        {
            string error = string.Format("[Error]{0}::Notfy. {1}\n{2}",typeof(T).Name,e, e.StackTrace);
            throw new Exception(error);
        }
    }
}
