/*
 * Creates the global GameLog from a prefab and parents it under the singleton root; UnInit
 * destroys it if set.
 */
using UnityEngine;
public class GameLogInstance
{
    public static void Init()
    {
        GameObject logPrefab = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<GameObject>("Config/GameLogPrefab", "GameLogPrefab");
        GameLog.Instance = Object.Instantiate<GameObject>(logPrefab).GetComponent<GameLog>();
        // Uses the prefab's name so the instance does not keep Unity's "(Clone)" suffix.
        GameLog.Instance.transform.name = logPrefab.name;
        GameLog.Instance.transform.parent = RootMgr.SingletonRoot;
    }

    public static void UnInit()
    {
        if (null != GameLog.Instance)
        {
            Object.Destroy(GameLog.Instance);
        }
    }
}
