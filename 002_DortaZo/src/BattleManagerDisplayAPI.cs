/*
 * Exposes the battle display's operations as plain instance methods, each tagged by APIMethod with
 * a name from BattleManagerDisplayFunName. Every wrapper looks up the BattleManagerDisplay in
 * DisplayManage by BattleManagerDisplay.BattleManagerID and forwards its arguments unchanged. When
 * no display is registered under that ID, each call does nothing, and AddCacheObj returns null.
 * Because of this, callers can run before the display exists without errors, but nothing shows.
 */
using UnityEngine;

/// <summary>
/// String names paired with the APIMethod attributes below, one per wrapper.
/// </summary>
public class BattleManagerDisplayFunName {
    public const string CreateUnit = "CreateUnit";
    public const string PlayEffect = "PlayEffect";
    public const string ShowUICoolDown = "ShowUICoolDown";

    public const string AddCacheObj = "AddCacheObj";
    public const string DelCacheObj = "DelCacheObj";

    /// <summary>
    /// The CreateProjectile constant holds "SetUnitDisplayState", which is the C# name of the
    /// wrapper that creates projectiles.
    /// </summary>
    public const string CreateProjectile = "SetUnitDisplayState";
    public const string DelProjectile = "DelProjectile";

    public const string PlaySound = "PlaySound";
}

public class BattleManagerDisplayAPI {
    /// <summary>
    /// 创建单位
    /// </summary>
    /// <param name="uData"></param>
    /// <param name="ty"></param>
    [APIMethod(FunctionName = BattleManagerDisplayFunName.CreateUnit)]
    public void CreateUnit(UBaseData uData, System.Type ty) {
        // If the lookup fails or finds a display of another type, the as-cast gives null and the
        // unit is not created.
        BattleManagerDisplay bmd = Singleton<DisplayManage>.Instance.GetDisplay(BattleManagerDisplay.BattleManagerID) as BattleManagerDisplay;
        if (bmd != null) {
            bmd.CreateUnit(uData, ty);
        }
    }

    /// <summary>
    /// 在战场中播放一个特效
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="position"></param>
    /// <param name="rotion"></param>
    /// <param name="scale"></param>
    [APIMethod(FunctionName = BattleManagerDisplayFunName.PlayEffect)]
    public void PlayEffect(string effectName, Vector3 pos, Quaternion rotion, Vector3 scale, int layer, string sound, Transform parentTransform, Transform targetTransform) {
        // Forwards to the display, which drops empty effect names and queues the rest.
        BattleManagerDisplay bmd = Singleton<DisplayManage>.Instance.GetDisplay(BattleManagerDisplay.BattleManagerID) as BattleManagerDisplay;
        if (bmd != null) {
            bmd.PlayEffect(effectName, pos, rotion, scale, layer, sound, parentTransform, targetTransform);
        }
    }

    /// <summary>
    /// 显示冷却时间块
    /// </summary>
    /// <param name="showTime"></param>
    /// <param name="targetPos"></param>
    [APIMethod(FunctionName = BattleManagerDisplayFunName.ShowUICoolDown)]
    public void ShowUICoolDown(float showTime,Vector3 targetPos) {
        // Forwards to the display, which ignores a showTime of 0 or below.
        BattleManagerDisplay bmd = Singleton<DisplayManage>.Instance.GetDisplay(BattleManagerDisplay.BattleManagerID) as BattleManagerDisplay;
        if (bmd != null) {
            bmd.ShowUICoolDown(showTime, targetPos);
        }
    }

    #region 对象池
    /// <summary>
    /// 添加一个缓存对象
    /// 如果是打开关闭用的请在对象最近的GameObject上添加CacheObject组件
    /// </summary>
    /// <param name="path">Resources下的路径范讷飞</param>
    /// <param name="prefeb">预设名子</param>
    /// <param name="pos">位置</param>
    /// <param name="scale">缩放</param>
    /// <param name="rotation">旋转</param>
    /// <param name="cacheSize">缓存对象</param>
    /// <returns></returns>
    [APIMethod(FunctionName = BattleManagerDisplayFunName.AddCacheObj)]
    public GameObject AddCacheObj(string path, string prefab, Vector3 pos, Vector3 scale, Quaternion rotation, int cacheSize = 1) {
        // Stays null when the display is missing, so callers have to check the result.
        GameObject obj = null;
        BattleManagerDisplay bmd = Singleton<DisplayManage>.Instance.GetDisplay(BattleManagerDisplay.BattleManagerID) as BattleManagerDisplay;
        if (bmd != null) {
            obj = bmd.AddCacheObj(path, prefab, pos, scale, rotation, cacheSize);
        }
        return obj;
    }

    /// <summary>
    /// 销毁一个对象
    /// </summary>
    /// <param name="key"></param>
    /// <param name="obj"></param>
    [APIMethod(FunctionName = BattleManagerDisplayFunName.DelCacheObj)]
    public void DelCacheObj(string key, GameObject obj) {
        // If the display is missing, the object is neither pooled nor destroyed.
        BattleManagerDisplay bmd = Singleton<DisplayManage>.Instance.GetDisplay(BattleManagerDisplay.BattleManagerID) as BattleManagerDisplay;
        if (bmd != null) {
            bmd.DelCacheObj(key, obj);
        }
    }
    #endregion 对象池

    /// <summary>
    /// 在战场中创建一个抛射物
    /// </summary>
    /// <param name="pAI"></param>
    [APIMethod(FunctionName = BattleManagerDisplayFunName.CreateProjectile)]
    public void SetUnitDisplayState(ProjectileAI pAI) {
        // Despite its name, this creates a projectile through
        // BattleManagerDisplay.CreateProjectile.
        BattleManagerDisplay bmd = Singleton<DisplayManage>.Instance.GetDisplay(BattleManagerDisplay.BattleManagerID) as BattleManagerDisplay;
        if (bmd != null) {
            bmd.CreateProjectile(pAI);
        }
    }

    /// <summary>
    /// 在战场中销毁一个抛射物
    /// </summary>
    /// <param name="pAI"></param>
    [APIMethod(FunctionName = BattleManagerDisplayFunName.DelProjectile)]
    public void DelProjectile(ProjectileAI pAI) {
        // The display ignores projectiles it does not track.
        BattleManagerDisplay bmd = Singleton<DisplayManage>.Instance.GetDisplay(BattleManagerDisplay.BattleManagerID) as BattleManagerDisplay;
        if (bmd != null) {
            bmd.DelProjectile(pAI);
        }
    }

    /// <summary>
    /// 播放单位声音
    /// </summary>
    /// <param name="unitSoundId"></param>
    /// <param name="type"></param>
    /// <param name="loop"></param>
    [APIMethod(FunctionName = BattleManagerDisplayFunName.PlaySound)]
    public void PlaySound(int unitSoundId, UnitSoundTypeName type, bool loop = false) {
        // The display ignores sound IDs of 0 or below.
        BattleManagerDisplay bmd = Singleton<DisplayManage>.Instance.GetDisplay(BattleManagerDisplay.BattleManagerID) as BattleManagerDisplay;
        if (bmd != null) {
            bmd.PlaySound(unitSoundId, type, loop);
        }
    }
}
