/*
 * Provides a lazily created BattleTimer component: the first Instance access builds a GameObject
 * under RootMgr.SingletonRoot, and DelInstance destroys it so the next access creates a fresh one.
 */
using UnityEngine;

public class BattleTimer : TimerBase
{
    private static BattleTimer _instance;

    public static BattleTimer Instance
    {
        get
        {
            if (_instance == null)
            {
                string instanceName = typeof(BattleTimer).ToString();
                _instance = new GameObject(instanceName).AddComponent<BattleTimer>();
                _instance.transform.parent = RootMgr.SingletonRoot;
            }
            return _instance;
        }
    }

    public void DelInstance()
    {
        if (_instance != null)
        {
            GameObject.Destroy(_instance.gameObject);
            _instance = null;
        }
    }
}
