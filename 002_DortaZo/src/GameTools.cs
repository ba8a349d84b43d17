/*
 * Shared static helpers for a Unity client: finding and caching the battle and UI cameras, loading
 * prefabs through ResourceManager, raycasting screen points into the scene, reading config tables
 * for text, icons and level progress, formatting times, writing record files and playing sound
 * effects. The camera, listener, GUI style and volume members are lazily created static state
 * shared by every caller. For example, RayMapHitEvent turns an NGUI widget position into a screen
 * point with UICamera and then casts from BattleCam. Likewise, PlaySound resolves a table id to a
 * clip, scales its volume by the persisted effect volume and plays it on the cached AudioListener.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Zentetra.Util;

/// <summary>
/// 游戏中常用的工具
/// </summary>
public static class GameTools
{
    #region 常量

    /// <summary>
    /// Lazily created by GetDataRoot and kept across scene loads; LoadPrefab parents persistent
    /// instances under it.
    /// </summary>
    private static UnityEngine.GameObject DataRoot;
    /// <summary>
    /// Cache behind BattleCam; stays null until an object tagged "Player" with a Camera is found.
    /// </summary>
    public static UnityEngine.Camera _battleCam;
    public static readonly TrieFilter g_TrieFilter = new TrieFilter();
    #endregion

    #region 静态属性

    /// <summary>
    /// 战斗摄像机
    /// </summary>
    public static Camera BattleCam
    {
        get {
            // Unity's overloaded == also treats a destroyed camera as null, so a camera lost on
            // scene change is searched for again here.
            if (null == _battleCam)
            {
                GameObject mainCamera = GameObject.FindGameObjectWithTag("Player");
                if (null != mainCamera)
                {
                    _battleCam = mainCamera.GetComponent<Camera>();
                }
                else
                {
                    // Nothing is cached on failure, so the next access repeats the tag search.
                    return null;
                }
            }
            return _battleCam;
        }
    }
    static Camera _uiCamera;
    /// <summary>
    /// UI摄像机
    /// </summary>
    public static Camera UICamera
    {
        get {
            // Same lazy lookup as BattleCam, but keyed on the "MainCamera" tag.
            if (null == _uiCamera)
            {
                GameObject uiCamera = GameObject.FindGameObjectWithTag("MainCamera");
                if (null != uiCamera)
                {
                    _uiCamera = uiCamera.GetComponent<Camera>();
                }
                else
                {
                    return null;
                }
            }
            return _uiCamera;
        }
    }

    #endregion

    #region 资源文件

    /// <summary>
    /// 所有数据根节点
    /// </summary>
    /// <returns></returns>
    public static GameObject GetDataRoot()
    {
        // The first call creates the node; every later call returns the same object.
        if (DataRoot == null)
        {
            //创建数据根节点
            GameObject obj = new GameObject("DataRoot");
            // Marked to survive scene loads so anything parented under it persists too.
            GameObject.DontDestroyOnLoad(obj);
            DataRoot = obj;
            return obj;
        }

        return DataRoot;
    }

    #endregion

    #region 游戏物体

    /// <summary>
    /// 创建游戏物体
    /// </summary>
    /// <param name="path"></param>
    /// <param name="resName"></param>
    /// <returns></returns>
    public static GameObject CreateObject(string path, string resName)
    {
        // The returned wrapper is always created, even when path is empty or the prefab fails to
        // load; callers get an empty object in that case.
        GameObject obj = new GameObject();
        if (!string.IsNullOrEmpty(path))
        {
            string assetPathStr = path;
            // Strips a file extension, e.g. "UI/Hero.prefab" becomes "UI/Hero"; a dot at index 0
            // is left in place because last must be above 0.
            int last = assetPathStr.LastIndexOf(".");
            if (last > 0)
            {
                assetPathStr = assetPathStr.Substring(0, last);
            }
            GameObject prefab = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<GameObject>(assetPathStr, resName);
            if (null != prefab)
            {
                GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
                // The instance becomes a child of the wrapper with an identity local transform, so
                // moving the wrapper moves the model.
                newObj.transform.parent = obj.transform;
                newObj.transform.localPosition = Vector3.zero;
                newObj.transform.localEulerAngles = Vector3.zero;
                newObj.transform.localScale = Vector3.one;
            }
        }

        return obj;
    }

    /// <summary>
    /// 实例化
    /// </summary>
    /// <param name="localPosition">相对父亲的位置</param>
    /// <param name="localScale">相对父亲的缩放</param>
    public static GameObject Instantiate(GameObject obj, Transform parent, Vector3 localPosition, Vector3 localScale, Quaternion rotation)
    {
        // Stays null when obj is null, which is what the caller receives.
        GameObject newObject = null;
        if (obj != null)
        {
            newObject = GameObject.Instantiate(obj) as GameObject;
            if (parent != null)
            {
                // Parenting happens before the local values are set, so localPosition,
                // localRotation and localScale are relative to parent; with no parent they act as
                // world values.
                newObject.transform.parent = parent;
            }
            newObject.transform.localPosition = localPosition;
            newObject.transform.localRotation = rotation;
            newObject.transform.localScale = localScale;
        }

        return newObject;
    }

    /// <summary>
    /// 加载包内的预制物体
    /// </summary>
    /// <param name="path"></param>
    /// <param name="resName"></param>
    /// <returns></returns>

    public static T LoadPrefab<T>(string path, string resName) where T : Component
    {
        GameObject resObj = null;
        GameObject prefab = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<GameObject>(path, resName);
        if (null == prefab) return null;
        // Spawned at the origin with no rotation; the result is null when the prefab lacks a T
        // component, while the spawned object still remains in the scene.
        resObj = UnityEngine.GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;

        T res = resObj.GetComponent<T>();
        return res;
    }

    /// <summary>
    /// 加载预制物体并取得组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="assetBundleName">包名</param>
    /// <param name="resName">资源名</param>
    /// <param name="instance">取得的组件</param>
    /// <param name="ifDontDestroy">是否挂到数据根节点下</param>
    /// <returns></returns>
    public static GameObject LoadPrefab<T>(string assetBundleName, string resName, ref T instance, bool ifDontDestroy = true)
        where T : Component
    {
        // Unlike the other overload, there is no null check on the loaded asset before
        // instantiating.
        GameObject objAsset = UnityEngine.GameObject.Instantiate(SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<GameObject>(assetBundleName, resName));
        instance = objAsset.GetComponent<T>();

        if (ifDontDestroy)
        {
            // Parenting under the DataRoot node keeps the instance alive across scene loads.
            instance.transform.parent = GetDataRoot().transform;
        }

        return instance.gameObject;
    }

    /// <summary>
    /// 点击是否在UI层上
    /// </summary>
    /// <returns></returns>
    public static bool RayHitUILayer()
    {
        // Casts from the UI camera through the current mouse position; only the first collider hit
        // is checked.
        Ray uiRay = UICamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit uiHit;
        if (Physics.Raycast(uiRay, out uiHit))
        {
            // True only when that first hit's layer is named "UI"; a miss or a hit on any other
            // layer gives false.
            return (LayerMask.LayerToName(uiHit.collider.gameObject.layer) == "UI");
        }

        return false;
    }

    /// <summary>
    /// 添加碰撞体
    /// </summary>
    /// <param name="target"></param>
    /// <param name="size"></param>
    public static void AddBoxCollider(GameObject target, int size)
    {
        // Square footprint with a fixed height of 1, e.g. size 3 gives (3, 1, 3).
        AddBoxCollider(target, new Vector3(size, 1, size));
    }

    /// <summary>
    /// 添加碰撞体
    /// </summary>
    /// <param name="target"></param>
    /// <param name="size"></param>
    public static void AddBoxCollider(GameObject target, Vector2 size)
    {
        // The 2D size maps x to the X axis and y to the Z axis, with height 1.
        AddBoxCollider(target, new Vector3(size.x, 1, size.y));
    }

    /// <summary>
    /// 添加碰撞体
    /// </summary>
    /// <param name="target"></param>
    /// <param name="size"></param>
    public static void AddBoxCollider(GameObject target, Vector3 size)
    {
        // An existing BoxCollider is reused and only resized, so repeated calls never stack
        // colliders.
        BoxCollider collider = target.GetComponent<BoxCollider>();
        if (null == collider)
        {
            collider = target.AddComponent<BoxCollider>();
        }
        collider.size = size;
    }

    /// <summary>
    /// 四元数 是否为无穷 、非数字。
    /// </summary>
    /// <param name="quaternion"></param>
    /// <returns></returns>
    public static bool IsInfinityOrNaN(this UnityEngine.Quaternion quaternion)
    {
        // Any single bad component is enough; the check logs the quaternion as an error before
        // returning true.
        if (float.IsInfinity(quaternion.x) || float.IsNaN(quaternion.x) ||
            float.IsInfinity(quaternion.y) || float.IsNaN(quaternion.y) ||
            float.IsInfinity(quaternion.z) || float.IsNaN(quaternion.z) ||
            float.IsInfinity(quaternion.w) || float.IsNaN(quaternion.w))
        {
            GameLog.LogError(GameLog.GameLogType.error, "[Error]GameTools.IsInfinityOrNaN() " + quaternion);
            return true;
        }

        return false;
    }

    /// <summary>
    /// NGUI 对象位置转换成屏幕的可点击位置
    /// </summary>
    /// <param name="nguiObjectPos"></param>
    /// <returns></returns>
    public static Vector3 NGUIPosToScreenPos(Vector3 nguiObjectPos)
    {
        // Returns Vector3.zero when no UI camera is found; callers then cast from the screen's
        // bottom-left corner.
        if (null == UICamera)
        {
            Debug.LogError("[Error]GameTools::NGUIPosToScreenPos. UI Camera is Null");
            return Vector3.zero;
        }
        return UICamera.WorldToScreenPoint(nguiObjectPos);
    }

    /// <summary>
    /// 射线点击地图可攻击范围
    /// </summary>
    /// <param name="screenPos"></param>
    /// <param name="succeedEvent"></param>
    /// <returns></returns>
    public static bool RayMapHitEvent(Transform nguiTransform, TD_CardsData cData, int towerState, Action<Vector3> succeedEvent = null, Action failEvent = null)
    {
        if (null == nguiTransform)
        {
            return false;
        }
        // The widget's world position is projected through the UI camera, and the resulting screen
        // point is reused with the battle camera.
        Vector3 screenPos = NGUIPosToScreenPos(nguiTransform.position);
        return RayMapHitEvent(screenPos, cData, towerState, succeedEvent, failEvent);
    }

    /// <summary>
    /// 射线点击地图可攻击范围
    /// </summary>
    /// <param name="screenPos"></param>
    /// <param name="succeedEvent"></param>
    /// <returns></returns>
    public static bool RayMapHitEvent(Vector3 screenPos, TD_CardsData cData, int towerState, Action<Vector3> succeedEvent = null, Action failEvent = null)
    {
        if (null == BattleCam)
        {
            Debug.LogError("[Error]GameTools::RayMapHitEvent. Battle Camera is Null");
            return false;
        }

        Ray mapRay = BattleCam.ScreenPointToRay(screenPos);
        RaycastHit mapHit;
        // Success needs both a physics hit and a succeedEvent; a hit with no succeedEvent falls
        // through to failEvent and returns false.
        if (Physics.Raycast(mapRay, out mapHit) && succeedEvent != null)
        {
            Vector3 clampPos;
            // The raw hit point is passed to MapPositionManager.GetMousPos, and succeedEvent
            // receives the adjusted position written to clampPos rather than the hit point itself.
            SingletonMonoBehaviour<MapPositionManager>.Instance.GetMousPos(mapHit.point, cData, towerState, out clampPos);
            succeedEvent(clampPos);
            return true;
        }

        if (failEvent != null)
        {
            failEvent();
        }
        return false;
    }

    /// <summary>
    /// 射线点击地图
    /// </summary>
    public static Vector3 RayHitBattlePoint()
    {
        Ray mapRay = BattleCam.ScreenPointToRay(Input.mousePosition);
        RaycastHit mapHit;
        if (Physics.Raycast(mapRay, out mapHit))
        {
            // A miss returns Vector3.zero, which callers cannot tell apart from a hit at the world
            // origin.
            return mapHit.point;
        }

        return Vector3.zero;
    }

    /// <summary>
    /// 点击对象
    /// </summary>
    public static bool HitBattleObject(string objectName)
    {
        if (null == BattleCam)
        {
            Debug.LogError("[Error]GameTools.HitBattleAction. Not in the battle");
            return false;
        }

        Ray actionRay = BattleCam.ScreenPointToRay(Input.mousePosition);
        RaycastHit actionHit;
        if (Physics.Raycast(actionRay, out actionHit))
        {
            // Compares the hit collider's GameObject name by exact, case-sensitive equality.
            if (actionHit.collider.name.Equals(objectName))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 通过名字遍历查找节点
    /// </summary>
    /// <param name="target"></param>
    /// <param name="targetName"></param>
    /// <returns></returns>
    public static Transform ByNameFind(this Transform targetParent, string targetName)
    {
        // Depth-first, pre-order search that includes targetParent itself; the first match in
        // child order wins, even when duplicate names exist deeper down.
        if (targetParent.name == targetName)
        {
            return targetParent;
        }

        foreach (Transform child in targetParent)
        {
            Transform target = ByNameFind(child, targetName);
            if (null != target)
            {
                return target;
            }
        }
        return null;
    }

    #endregion

    #region 数据转换

    /// <summary>
    /// 通过名字查找头像ID
    /// </summary>
    /// <param name="iconName"></param>
    /// <returns></returns>
    public static int GetIDbyIconName(this string iconName)
    {
        // Linear scan of the whole table; the first entry with an equal IconName decides the
        // result.
        foreach (TD_HeadPortraitData _tempD in TD_HeadPortraitDataManage.Instance.List)
        {
            if (_tempD.IconName == iconName)
            {
                return _tempD.Id;
            }
        }

        // 默认头像
        return 0;
    }

    /// <summary>
    /// 获取抽卡模型名
    /// </summary>
    /// <returns></returns>
    public static string GetDropModelName(int cardID)
    {
        return GetDropModelName(TD_CardsDataManage.Instance.GetTD_CardsData(cardID));
    }

    /// <summary>
    /// 获取抽卡模型名
    /// </summary>
    /// <returns></returns>
    public static string GetDropModelName(TD_CardsData cData)
    {
        // Follows card, then SummonId to unit data, then Model to model data; any missing link
        // returns an empty string.
        if (cData == null)
        {
            return string.Empty;
        }

        TD_UnitData uData = TD_UnitDataManage.Instance.GetTD_UnitData(cData.SummonId);
        if (uData == null)
        {
            return string.Empty;
        }

        TD_ModelData mData = TD_ModelDataManage.Instance.GetTD_ModelData(uData.Model);
        if (mData == null)
        {
            return string.Empty;
        }

        return mData.PrefabName;
    }

    /// <summary>
    /// 浮点保护并截取为0~1
    /// </summary>
    /// <param name="divisor"></param>
    /// <param name="dividend"></param>
    /// <returns></returns>
    public static float SafeDivide01(this float divisor, float dividend)
    {
        // Any zero or negative second argument returns 0 instead of dividing, e.g.
        // 3f.SafeDivide01(0f) is 0.
        if (dividend <= 0)
        {
            return 0f;
        }

        var result = divisor / dividend;
        // Clamping caps ratios above 1, e.g. 3f.SafeDivide01(2f) gives 1.5, clamped to 1.
        return Mathf.Clamp01(result);
    }

    /// <summary>
    /// 安全的浮点型除法
    /// </summary>
    /// <param name="divisor"></param>
    /// <param name="dividend"></param>
    /// <returns></returns>
    public static float SafeDivide(this float divisor, float dividend)
    {
        // Same guard as SafeDivide01, but the quotient is not clamped, e.g. 3f.SafeDivide(2f) is
        // 1.5.
        if (dividend <= 0)
        {
            return 0f;
        }
        var result = divisor / dividend;
        return result;
    }

    /// <summary>
    /// 将某个数量映射为容器Element需要的行数
    /// </summary>
    /// <param name="itemCount"></param>
    /// <returns></returns>
    public static int ToRowCount(this int itemCount, int countLimit)
    {
        // Ceiling division: 7 items with countLimit 3 gives 2 full rows plus 1 for the remainder,
        // so 3 rows; countLimit must be nonzero or integer division throws.
        var count = itemCount / countLimit;
        count = (itemCount % countLimit) <= 0 ? count : count + 1;
        return count;
    }


    /// <summary>
    /// 通过语言ID获得内容
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public static string ToLanguage(this string ID)
    {
        if (string.IsNullOrEmpty(ID))
        {
            return string.Empty;
        }

        // When the ID has no table entry, the ID itself is returned so the raw key shows in the
        // UI, and a warning is logged.
        string Content = ID;
        TD_Language_SCHData _language = TD_Language_SCHDataManage.InstanceLanguage.GetTD_Language_SCHData(ID);
        if (_language != null)
        {
            Content = _language.Content;
        }
        else
        {
            string errorLog = string.Format("[Warning]GameTools::ToLanguage(this string ID). ID = {0} is not exist!", ID);
            Debug.LogWarning(errorLog);
        }
        return Content;
    }

    /// <summary>
    /// 通过掉落类型获得图标
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string ToIconName(this ItemDropType type)
    {
        // Drop types and the CHANGETYPE overload below share the same sprite names for gems, gold
        // and RMB.
        switch (type)
        {
            case ItemDropType.Gems:
                return "Icon_Currency_2";
            case ItemDropType.Gold:
                return "Icon_Currency_1";
            case ItemDropType.RMB:
                return "Icon_Currency_5";
            default:
                return string.Empty;
        }
    }

    public static string ToIconName(this DortaZo.CHANGETYPE type)
    {
        switch (type)
        {
            case DortaZo.CHANGETYPE.GEMS:
                return "Icon_Currency_2";
            case DortaZo.CHANGETYPE.GOLD:
                return "Icon_Currency_1";
            case DortaZo.CHANGETYPE.RMB:
                return "Icon_Currency_5";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 根据货币类型返回对应名字
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string ToLanguageName(this DortaZo.CHANGETYPE type)
    {
        // Only gold and gems have localized names; RMB and every other type give an empty string.
        switch (type)
        {
            case DortaZo.CHANGETYPE.GOLD:
                return LocalizationManager.Gold;
            case DortaZo.CHANGETYPE.GEMS:
                return LocalizationManager.Gems;
            default:
                return string.Empty;
        }
    }


    /// <summary>
    /// 通过公会图标ID获取图标名
    /// </summary>
    /// <param name="guildIconID"></param>
    /// <returns></returns>
    public static string ToGuildIconName(this int guildIconID)
    {
        // When the ID has no entry, the no-guild badge ID comes from the common config key
        // "Guild_Badge_NoGuild", with its own default; an empty string is returned if that entry
        // is missing too.
        TD_HeadPortraitData _TDData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(guildIconID);
        if (_TDData == null)
        {
            //若未获取到公会图标则添加默认的
            var badgeID = TD_CommonConfigDataManage.Instance.GetIntValue("Guild_Badge_NoGuild", 50001);
            _TDData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(badgeID);
            return _TDData == null ? string.Empty : _TDData.IconName;
        }
        else
            return _TDData.IconName;
    }

    /// <summary>
    /// 将正余弦区域转换成可用的向量列表
    /// </summary>
    /// <param name="SummonPos">配表结构：[正弦]_[余弦]_正弦_余弦|正弦_余弦正弦_余弦|正弦_余弦...</param>
    /// <param name="serverCreateRadiu">创造创建召唤小兵范围 单位：毫米</param>
    /// <returns></returns>
    public static List<Vector3> SinCosStr2PointList(string SummonPos, float serverCreateRadiu,PlayerTypeName PlayerType)
    {
        List<Vector3> retList = new List<Vector3>();
        // An empty string yields a single zero offset rather than an empty list, so callers always
        // get at least one point.
        if (SummonPos.Length <= 0) { retList.Add(Vector3.zero); return retList; }

        // Separator[1] splits entries and Separator[0] splits the sine from the cosine within each
        // entry; entries with fewer than two parts are skipped.
        string[] strArry = SummonPos.Split(AppConst.Separator[1]);
        // 换算成半径 单位 /1000
        float Radiu = serverCreateRadiu / 1000f *2; 
        for (int i = 0, max = strArry.Length; i < max; ++i)
        {
            string[] sinCos = strArry[i].Split(AppConst.Separator[0]);
            if(sinCos.Length < 2) { continue; }
            float sin;
            sin = sinCos[0].AsFloat();
            float cos;
            cos = sinCos[1].AsFloat();

            // Every side except Player_A negates both components, mirroring each point through the
            // origin so the two sides spawn facing each other.
            cos = PlayerType == PlayerTypeName.Player_A ? cos : -cos;
            sin = PlayerType == PlayerTypeName.Player_A ? sin : -sin;

            // Cosine drives X and sine drives Z on the ground plane, e.g. sin 0 and cos 1 with
            // radius 1 gives (1, 0, 0) for Player_A and (-1, 0, 0) otherwise.
            retList.Add(new Vector3(1.0f * cos, 0, 1.0f * sin) * Radiu);
        }
        return retList; 
    }

    public static String GetRarityName(int rarity)
    {
        // Rarities 1 to 4 map to card background sprite names; any other value gives an empty
        // string.
        switch (rarity)
        {
            case 1:
                return "card_bg_1";
            case 2:
                return "card_bg_2";
            case 3:
                return "card_bg_3";
            case 4:
                return "card_bg_4";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Same mapping as ToIconName for drop types, plus an icon for Exp.
    /// </summary>
    public static string ToMoneyIconName_M(this ItemDropType moneyType)
    {
        switch (moneyType)
        {
            case ItemDropType.Gold:
                return "Icon_Currency_1";
            case ItemDropType.Gems:
                return "Icon_Currency_2";
            case ItemDropType.RMB:
                return "Icon_Currency_5";
            case ItemDropType.Exp:
                return "Icon_Currency_3";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 获取等级的进度占比
    /// </summary>
    /// <returns></returns>
    public static void GetLevelInf(int level, int currentExp, out float value, out string labelText)
    {
        // Level data is read before the max-level check; a level counts as maxed when no entry
        // exists for level + 1.
        TD_LevelData levelData = TD_LevelDataManage.Instance.GetTD_LevelData(level);
        //满级了
        if (null == TD_LevelDataManage.Instance.GetTD_LevelData(level + 1))
        {
            value = 1f;
            labelText = "Max";
            return;
        }

        // Progress is absolute experience over the level's Exp, e.g. 50 of 200 gives 0.25 and
        // "50/200"; it is not clamped.
        value = (1.0f * currentExp) / levelData.Exp;
        labelText = string.Format("{0}/{1}", currentExp, levelData.Exp);
    }

    /// <summary>
    /// 获得等级信息，当前等级最大经验与上一等级的差，当前等级经验与上一等级的差作为分子返回。
    /// </summary>
    /// <param name="level"></param>
    /// <param name="currentExp"></param>
    /// <param name="value"></param>
    /// <param name="labelText"></param>
    public static void GetLevelInfo(int level, int currentExp, out float value, out string labelText)
    {
        int oldExp = 0;

        // Level 1 has no previous entry, so its baseline stays 0.
        if (level > 1)
        {
            TD_LevelData oldLevelData = TD_LevelDataManage.Instance.GetTD_LevelData(level - 1);
            oldExp = oldLevelData.Exp;
        }

        TD_LevelData levelData = TD_LevelDataManage.Instance.GetTD_LevelData(level);
        //满级了
        if (null == TD_LevelDataManage.Instance.GetTD_LevelData(level + 1))
        {
            value = 1f;
            labelText = "Max";
            return;
        }

        // Progress is measured from the previous level's threshold, e.g. previous Exp 100, this
        // Exp 300 and currentExp 150 give (150 - 100) / 200 = 0.25.
        value = (1.0f * currentExp - 1.0f * oldExp) / (levelData.Exp - oldExp);

        int maxCount = levelData.Exp - oldExp;
        // The label numerator is capped at maxCount, so "200/200" shows even when experience
        // overshoots, while value can exceed 1.
        int finCount = currentExp - oldExp <= maxCount ? currentExp - oldExp : maxCount;
        labelText = string.Format("{0}/{1}", finCount, maxCount);
    }

    #endregion

    #region 数学相关

    /// <summary>
    /// 通过起始点、结束点、高度以及进度得到抛物线点。
    /// </summary>
    /// <param name="startPoint"></param>
    /// <param name="endPoint"></param>
    public static Vector3 ParabolaLerp(Vector3 startPoint, Vector3 endPoint, float height, float value)
    {
        // The midpoint raised by height acts as the apex, the third point of the fitted curve.
        Vector3 center = Vector3.Lerp(startPoint, endPoint, 0.5f);
        center.y += height;

        // Solves y = b*x^2 + a*x + c through start, apex and end using only their X and Y; note
        // that a holds the linear term and b the squared term.
        float a = ((startPoint.y - endPoint.y) * (startPoint.x * startPoint.x - center.x * center.x) - (startPoint.y - center.y) * (startPoint.x * startPoint.x - endPoint.x * endPoint.x))
                    / ((startPoint.x - endPoint.x) * (startPoint.x * startPoint.x - center.x * center.x) - (startPoint.x - center.x) * (startPoint.x * startPoint.x - endPoint.x * endPoint.x));

        float b = (startPoint.y - center.y - a * (startPoint.x - center.x)) / (startPoint.x * startPoint.x - center.x * center.x);

        float c = startPoint.y - b * startPoint.x * startPoint.x - a * startPoint.x;

        // X and Z move linearly with value; only Y is replaced by the curve, so the arc shape
        // depends on the X distance between the points.
        Vector3 result = Vector3.Lerp(startPoint, endPoint, value);
        result.y = b * result.x * result.x + a * result.x + c;
        return result;
    }
    #endregion   //数学相关

    #region 语言

    /// <summary>
    /// 将带中括号的字符串，替换为语言内容
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string ParseLanguage(string str)
    {
        // Each pass replaces the first bracketed key and recurses until no "[" remains, including
        // any brackets that a translated text brings in.
        int index = str.IndexOf("[");
        int index2 = str.IndexOf("]");
        if (index < 0)
        {
            return str;
        }
        // For "Get [Gold] now", index 4 and index2 9 give "[Gold", stripped to the key "Gold" and
        // passed to ToLanguage.
        string languageKey = ToLanguage(str.Substring(index, index2 - index).Replace("[", string.Empty));
        string beforeStr = str.Substring(0, index);

        // afterStr starts at the "]" itself, e.g. "] now", and its first "]" is then removed,
        // leaving " now".
        string afterStr = str.Substring(index2, str.Length - index2);

        int indexLastFlag = afterStr.IndexOf(']');

        afterStr = afterStr.Remove(indexLastFlag, 1);
        string newStr = beforeStr + languageKey + afterStr;
        return ParseLanguage(newStr); ;
    }
    #endregion

    #region GUI

    static GUIStyle _style;

    private static GUIStyle Style
    {
        get 
        {
            // One style instance is shared and mutated by every DrowLabel call, so font size and
            // color are set on each call.
            return _style ?? (_style = new GUIStyle()); 
        }
    }

    public static void DrowLabel(string text, int fontSize = 50)
    {
        DrowLabel(text, Color.black, fontSize);
    }

    public static void DrowLabel(string text, Color color, int fontSize = 50)
    {
        Style.fontSize = fontSize;
        Style.normal.textColor = color;
        // GUILayout calls only work while Unity is running OnGUI.
        GUILayout.Label(text, Style);
    }
    #endregion   //GUI

    #region Transform

    /// <summary>
    /// 查找孩子节点的组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="tranRoot">获得组件的节点</param>
    /// <param name="childrenPath">拥有组件的孩子节点路径</param>
    /// <returns></returns>
    public static T FindChildComponent<T>(this Transform tranRoot, string childrenPath) where T : Component
    {
        // childrenPath is a slash-separated path relative to tranRoot, not a recursive name search
        // like ByNameFind.
        Transform child = tranRoot.FindChild(childrenPath);

        if (null == child)
        {
            // The error includes tranRoot's full hierarchy path from GetPath so the missing node
            // can be located.
            Debug.LogError(string.Format("[Error]GameTools::GetComponentInChildren(). GameObject is not exist! Path:{0}/{1}", tranRoot.GetPath(), childrenPath));
            return null;
        }
        else
            return child.GetComponent<T>();
    }

    /// <summary>
    /// 获得节点的路径（直到根节点为止）
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public static string GetPath(this Transform target)
    {
        if (null == target)
        {
            return string.Empty;
        }

        // Builds the path bottom-up, e.g. a child "Btn" under "Panel" under "Root" gives
        // "Root/Panel/Btn".
        string path = target.name;
        while (null != target.parent)
        {
            path = target.parent.name + "/" + path;
            target = target.parent;
        }
        return path;
    }
    #endregion

    #region Tools

    /// <summary>
    /// 查询整形
    /// </summary>
    /// <param name="data"></param>
    /// <param name="propName"></param>
    /// <returns></returns>
    public static int QueryInt(this ObjectData data, DisplayType propName)
    {
        // Each Query helper turns the DisplayType into its enum name and forwards to ObjectData's
        // string-keyed query of the same kind.
        return data.QueryInt(propName.ToName());
    }

    /// <summary>
    /// 查询大整形
    /// </summary>
    /// <param name="data"></param>
    /// <param name="propName"></param>
    /// <returns></returns>
    public static long QueryLong(this ObjectData data, DisplayType propName)
    {
        return data.QueryLong(propName.ToName());
    }


    /// <summary>
    /// 查询浮点型
    /// </summary>
    /// <param name="data"></param>
    /// <param name="propName"></param>
    /// <returns></returns>
    public static float QueryFloat(this ObjectData data, DisplayType propName)
    {
        return data.QueryFloat(propName.ToName());
    }


    /// <summary>
    /// 查询字符串
    /// </summary>
    /// <param name="data"></param>
    /// <param name="propName"></param>
    /// <returns></returns>
    public static string QueryString(this ObjectData data, DisplayType propName)
    {
        return data.QueryString(propName.ToName());
    }

    /// <summary>
    /// 查询布尔值
    /// </summary>
    /// <param name="data"></param>
    /// <param name="propName"></param>
    /// <returns></returns>
    public static bool QueryBool(this ObjectData data, DisplayType propName)
    {
        return data.QueryBool(propName.ToName());
    }

    #endregion

    ///<summary>
    ///安全的执行行为，保护系统。
    ///</summary>
    ///<param name="action"> 方法体。</param>
    public static void Execution(Action action)
    {
        try
        {
            if (action != null)
            {
                // Any exception thrown by the action is caught and logged with its stack trace, so
                // callers continue as if it finished.
                action();
            }
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("[Error]{0}::Execution.\n{1}\n{2} ", typeof(GameTools), e, e.StackTrace));
        }
    }

    /// <summary>
    /// 枚举改字符串。
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string ToName(this DisplayType type)
    {
        // Enum.GetName returns null for a value with no named member.
        return Enum.GetName(typeof(DisplayType), type);
    }
    /// <summary>
    /// 枚举改字符串。
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string ToName(this MsgName type)
    {
        return Enum.GetName(typeof(MsgName), type);
    }

    const string RecordSavePath = "CroodsSave";

    /// <summary>
    /// 写文件
    /// </summary>
    /// <param name="buff">缓存</param>
    /// <param name="ifCreate">是否是创建文件</param>
    public static void WriteFile(byte[] buff, bool ifCreate = false, string fileName = "croods_rec.data")
    {
        // Nothing is written unless the recording flag in Config is on.
        if (Config.Instance.IfRecord)
        {
            try
            {

                string savePath = Application.persistentDataPath + "/" + RecordSavePath;
                if (!System.IO.Directory.Exists(savePath))
                {
                    System.IO.Directory.CreateDirectory(savePath);
                }

                // OpenOrCreate writes from the start of an existing file without truncating it, so
                // a shorter buffer leaves the old tail bytes; ifCreate switches to Create, which
                // truncates.
                System.IO.FileMode mode = System.IO.FileMode.OpenOrCreate;
                if (ifCreate)
                {
                    mode = System.IO.FileMode.Create;
                }

                System.IO.Stream myStream = new System.IO.FileStream(savePath + "/" + fileName, mode);
                if (myStream != null)
                {
                    System.IO.BinaryWriter binWriter = new System.IO.BinaryWriter(myStream);
                    binWriter.Write(buff);
                    binWriter.Flush();
                    binWriter.Close();
                }

                myStream.Close();
            }
            catch (Exception e)
            {
                // Errors are only logged; callers receive no signal that the write failed.
                Debug.Log("GameTools WriteFile() Exception=" + e.ToString());
            }
        }
    }

    #region 声音与音效

    static AudioListener mListener;
    /// <summary>
    /// Both volumes persist through LocalProp under their own PlayerPrefs keys.
    /// </summary>
    static LocalProp mGlobalVolume_Effect = new LocalProp("GameTools_Sound");
    static LocalProp mGlobalVolume_BGM = new LocalProp("GameTools_SoundBGM");

    /// <summary>
    /// 收音设备
    /// </summary>
    static public AudioListener Listener
    {
        get
        {
            // Searches again when there is no cached listener or the cached one is inactive; the
            // first active listener found wins.
            if (mListener == null || !NGUITools.GetActive(mListener))
            {
                AudioListener[] listeners = UnityEngine.Object.FindObjectsOfType(typeof(AudioListener)) as AudioListener[];

                if (listeners != null)
                    for (int i = 0; i < listeners.Length; ++i)
                    {
                        if (NGUITools.GetActive(listeners[i]))
                        {
                            mListener = listeners[i];
                            break;
                        }
                    }

                // When no active listener exists, one is added to Camera.main, or to any camera if
                // there is no main camera.
                if (mListener == null)
                {
                    Camera cam = Camera.main;
                    if (cam == null) cam = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
                    if (cam != null) mListener = cam.gameObject.AddComponent<AudioListener>();
                }
            }
            return mListener;
        }
    }

    /// <summary>
    /// 音效通用音量。
    /// </summary>
    public static float EffectSoundVolume
    {
        get
        {
            return mGlobalVolume_Effect.SoundVolume;
        }
        set
        {
            mGlobalVolume_Effect.SoundVolume = value;
        }
    }
    /// <summary>
    /// 背景音乐通用音量。
    /// </summary>
    public static float BGMSoundVolume
    {
        get
        {
            return mGlobalVolume_BGM.SoundVolume;
        }
        set
        {
            // Setting BGM volume applies it to BGMManager immediately and also persists it; effect
            // volume is only persisted and read per sound.
            BGMManager.SoundVolume = value;
            mGlobalVolume_BGM.SoundVolume = value;
        }
    }

    /// <summary>
    /// 播放通用配置表音效
    /// </summary>
    /// <param name="commonConfigID"></param>
    public static void PlayCommonConfigSound(string commonConfigID)
    {

        if (string.IsNullOrEmpty(commonConfigID))
        {
            return;
        }

        TD_CommonConfigData cData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData(commonConfigID);
        if (cData != null)
        {
            // The config entry's Value is treated as a sound-table ID.
            GameTools.PlaySound(cData.Value);
        }
    }

    static float mLastTimestamp = 0.0f;
    static AudioClip mLastClip;

    /// <summary>
    /// 通过音效id播放声音
    /// </summary>
    /// <param name="soundID"></param>
    /// <param name="volume"></param>
    /// <param name="pitch"></param>
    /// <returns></returns>
    public static AudioSource PlaySound(string soundID, float volume = 1f, float pitch = 1f)
    {
        if (string.IsNullOrEmpty(soundID))
        {
            return null;
        }

        TD_SoundData sData = TD_SoundDataManage.Instance.GetTD_SoundData(soundID);
        if (sData == null)
        {
            return null;
        }

        // The clip is loaded from the "Sound/" bundle path with the file name as the asset name.
        AudioClip ac = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<AudioClip>("Sound/" + sData.FileName, sData.FileName);
        // The table volume is a percentage, e.g. 80 with volume 1 gives 0.8, before the global
        // effect volume is applied.
        float finVolume = volume * Mathf.Clamp01(sData.Volume * 0.01f);
        return PlaySound(ac, sData.Priority, finVolume, pitch);
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    static public AudioSource PlaySound(AudioClip clip, int priority, float volume = 1f, float pitch = 1f)
    {
        float time = RealTime.time;

        // The same clip requested again within 0.1 seconds of real time is dropped to avoid
        // stacked duplicates.
        if (mLastClip == clip && mLastTimestamp + 0.1f > time)
        {
            return null;
        }
        // The clip and time are recorded before the checks below, so a call that later fails still
        // suppresses a repeat inside the window.
        mLastClip = clip;
        mLastTimestamp = time;

        volume *= EffectSoundVolume;

        // Plays only with a clip, an audible final volume above 0.01, and an enabled listener on
        // an active object.
        if (clip != null && volume > 0.01f && Listener != null && Listener.enabled &&
            NGUITools.GetActive(Listener.gameObject))
        {
            AudioSource source = Listener.GetComponent<AudioSource>();

            // A single AudioSource on the listener's object is reused; PlayOneShot lets clips
            // overlap on it, while priority and pitch change for the whole source.
            if (source == null) source = Listener.gameObject.AddComponent<AudioSource>();

            source.priority = priority;
            source.pitch = pitch;
            source.PlayOneShot(clip, volume);
            return source;
        }
        return null;
    }

    #endregion   //声音

    /// <summary>
    /// 指定时间转换成时间字符串
    /// </summary>
    /// <param name="allSec">指定多少秒</param>
    /// <param name="lessthan1minDontShow">是否小于1分钟不显示</param>
    /// <returns></returns>
    public static string GetTimeBySec(this int allSec, bool lessthan1minDontShow = false)
    {
        if (lessthan1minDontShow && allSec < 60)
        {
            return string.Empty;
        }
        return GetTimeStr(allSec);
    }

    public static string GetMailLeftTime(this int allSec)
    {

        // Day and hour counts are shown plus one, e.g. 90000 seconds is 1 whole day and shows 2
        // days.
        int day = allSec / (24 * 3600);
        int hour = allSec / 3600;
        // Minutes come from the remainder within the hour, e.g. 300 seconds gives 0 hours and 5
        // minutes, which picks the ten-minute text below.
        int min = (int)((allSec % 3600) / 60);
        if (day >= 1)
        {
            return string.Format(LocalizationManager.GENERAL_COUNT_DAY, day + 1);

        }
        if (hour >= 1 || min > 10)//1小时
        {
            return string.Format(LocalizationManager.GENERAL_COUNT_HOUR, hour + 1);

        }
        // Between 11 and 59 minutes the hour branch above applies, rounded up to one hour.
        if (min >= 1 && min <= 10)//10分钟~1分钟
        {
            return LocalizationManager.GENERAL_COUNT_MIN_TEN;

        }
        return LocalizationManager.GENERAL_COUNT_MIN_ONE;//一分钟内
    }


    /// <summary>
    /// 将时间转换成时间字符串
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetTimeStr(float time)
    {
        // hour subtracts whole days, so 90061 seconds gives 1 day and 1 hour; at most the two
        // largest units are shown.
        int day = (int)(time / (24 * 3600));
        float hour = (int)(time / (3600)) - (day * 24);
        float min = (int)((time % 3600) / 60);
        float second = (int)(time % 60);
        string str = string.Empty;
        if (day > 0)
        {
            str = day + LocalizationManager.GENERAL_TIME_DAY;
            str += hour > 0 ? hour + LocalizationManager.GENERAL_TIME_HOUR : string.Empty;
        }
        else if (hour > 0)
        {
            // E.g. 3725 seconds gives 1 hour and 2 minutes; the 5 leftover seconds are dropped.
            str = hour + LocalizationManager.GENERAL_TIME_HOUR;
            str += min > 0 ? min + LocalizationManager.GENERAL_TIME_MIN : string.Empty;
        }
        else if (min > 0)
        {
            str = min + LocalizationManager.GENERAL_TIME_MIN;
            str += second > 0 ? second + LocalizationManager.GENERAL_BTN_SEC : string.Empty;
        }
        else
        {
            str = second + LocalizationManager.GENERAL_BTN_SEC;
        }
        return str;
    }

    public static string TimestampToStr(double timestamp)
    {
        // Elapsed time is GameMgr's ServerTime minus the timestamp, in seconds.
        TimeSpan time = TimeSpan.FromSeconds(SingletonMonoBehaviour<GameMgr>.Instance.ServerTime - timestamp);

        int allSec = (int)time.TotalSeconds;

        // Less than a minute ago gives an empty string rather than a zero count.
        if (allSec < 60)
        {
            return string.Empty;
        }

        return GetTimeStr(allSec) + LocalizationManager.GENERAL_TIME_AGO;
    }

    public static void SetAtlasAndSpriteName(this UISprite sprite, string atlasAndSpriteNameStr)
    {
        if (null == sprite || string.IsNullOrEmpty(atlasAndSpriteNameStr))
        {
            return;
        }
        // The input is "atlas;sprite"; only the second part is applied, as the sprite name.
        string[] split = atlasAndSpriteNameStr.Split(';');
        if (split.Length < 2)
        {
            return;
        }
        string spriteName = split[1];
        sprite.spriteName = spriteName;
    }

    public static string GetStartAndEndDateStr(string startDateStr, string endDateStr)
    {
        if (string.IsNullOrEmpty(startDateStr) || string.IsNullOrEmpty(endDateStr))
        {
            return string.Empty;
        }

        // Each date is split on '-', and its first three parts fill six placeholders in the
        // localized "Activity_ContinueLogin_OpenDate" format.
        string[] startSplit = startDateStr.Split('-');
        string[] endSplit = endDateStr.Split('-');

        if (startSplit.Length >= 3 && endSplit.Length >= 3)
        {
            return string.Format(GameTools.ToLanguage("Activity_ContinueLogin_OpenDate"),
                startSplit[0], startSplit[1], startSplit[2], endSplit[0], endSplit[1], endSplit[2]);
        }
        return string.Empty;
    }

    /// <summary>
    /// 卡牌点击事件（弹出卡牌信息）
    /// </summary>
    /// <param name="cardSlot"></param>
    /// <param name="cardData"></param>
    public static void OnClickCardEvent(this GameObject cardSlot, ObjectData cardData)
    {
       
        // Assigning onClick replaces any handler set earlier on this slot; cardData is captured
        // and read at click time.
        UIEventListener.Get(cardSlot).onClick =
            (go) =>
            {
                NGUITools.AddWidgetCollider(cardSlot);
                // Only card objects (Type_I ItemDropType.Card) open the card info board.
                if (cardData.QueryInt(DisplayType.Type_I.ToName()) == (int)ItemDropType.Card)
                {
                    CardInfoBoard.Show(cardData.QueryInt(DisplayType.TID.ToName()));
                }

            };
    }
}
