/*
 * Lazily builds one shared instance per type argument under double-checked locking, then runs its
 * Init hook; DelInstance clears the reference so the next Instance access creates and initialises
 * a new one.
 */
using System;

/// <summary>
/// 基类，普通单例：第一次访问Instance时创建，并调用一次Init
/// </summary>
public class Singleton<T> where T : class
{
    private static T _instance;

    private static readonly object _instanceLock = new object();

    public static T Instance
    {
        get
        {
            // The outer check skips the lock once an instance exists; the inner check stops a
            // thread that waited on the lock from creating a second one.
            if (_instance == null)
            {
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        // Non-public constructors are allowed; T must derive from Singleton<T> for
                        // Init to run.
                        _instance = (T)Activator.CreateInstance(typeof(T), true);
                        Singleton<T> singleton = _instance as Singleton<T>;
                        if (singleton != null)
                        {
                            singleton.Init();
                        }
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// 创建实例后调用一次
    /// </summary>
    protected virtual void Init()
    {
    }

    /// <summary>
    /// 删除实例，下次访问Instance会重新创建
    /// </summary>
    public virtual void DelInstance()
    {
        lock (_instanceLock)
        {
            _instance = null;
        }
    }
}
