using UnityEngine;

/// <summary>
/// 基类，MonoBehaviour单例：第一次访问Instance时在RootMgr.SingletonRoot下创建名为T的对象
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    /// <summary>
    /// A destroyed instance compares equal to null, so the next access builds a fresh object (as
    /// after GameLogic destroys the singletons on log-out); DelInstance drops the reference at once.
    /// </summary>
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                go.transform.parent = RootMgr.SingletonRoot;
                _instance = go.AddComponent<T>();
                SingletonMonoBehaviour<T> singleton = _instance as SingletonMonoBehaviour<T>;
                if (singleton != null)
                {
                    singleton.Init();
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
    /// 销毁单例对象
    /// </summary>
    public virtual void DelInstance()
    {
        if (_instance != null)
        {
            Destroy(_instance.gameObject);
        }
        _instance = null;
    }
}
