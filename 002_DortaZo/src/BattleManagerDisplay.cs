/*
 * Builds and drives the battle scene's visuals from battle data. Init creates one GameObject
 * carrying this component and registers it with DisplayManage under the static BattleManagerID,
 * which is how the BattleManagerDisplayAPI wrappers find it. Units and projectiles are spawned
 * through the inherited AddCacheObj and released through DelCacheObj. Projectile objects are
 * tracked by ProjectileAI ID and are moved every frame to match their logic state. Sounds, effects
 * and cooldown bars are queued on ActionManage, and Update calls ActionManage.Update every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleManagerDisplay : Display {
    /// <summary>
    /// Must be set before Init runs, since Init copies it into the display's ID and every API
    /// wrapper looks the display up by this value.
    /// </summary>
    public static int BattleManagerID;
    readonly string CharacterPath = "Prefab/Character/";
    readonly string EffectPath = "Prefab/Effect/Battle/";
    Transform ProjectileRoot;
    /// <summary>
    /// Maps a ProjectileAI ID to its spawned GameObject. CreateProjectile adds entries,
    /// DelProjectile removes them, and ProjectileUpdata reads them.
    /// </summary>
    Dictionary<int, GameObject> ProjectileGameObjectDictionary = new Dictionary<int, GameObject>();

    /// <summary>
    /// Must run before any API call. Until the display is registered, the wrappers find nothing and
    /// silently skip their work.
    /// </summary>
    public static void Init() {
        GameObject go = new GameObject();
        go.name = typeof(BattleManagerDisplay).Name;
        var bmd = go.AddComponent<BattleManagerDisplay>();
        bmd.ID = BattleManagerID;
        Singleton<DisplayManage>.Instance.AddDisplay(bmd);
    }

    /// <summary>
    /// Projectiles are moved before ActionManage.Update runs in the same frame.
    /// </summary>
    void Update() {
        ProjectileUpdata();
        ActionManage.Update();
    }

    #region 战斗
    /// <summary>
    /// Picks a prefab from the unit data, places and parents it, attaches the display component of
    /// type ty, and registers both the display and the building footprint. ty must be a
    /// UBaseDisplay subtype, otherwise the cast gives null and SetUnitData throws.
    /// </summary>
    public void CreateUnit(UBaseData uData, System.Type ty) {
        if (uData != null) {
            string playerJobName = string.Empty;
            // A player-owned unit gets its job name as a prefix. For example, job "Red" and prefab
            // "Tower" give "Red_Tower".
            if (uData.Player != PlayerTypeName.None) {
                playerJobName = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().GetUnitTypeName(uData.Player);
            }

            string unitTypeName = string.Empty;
            string prefabName = string.Empty;
            // TDUnitData.Type 3 always uses the shared "Spells" prefab (job-prefixed when there is
            // a job), and MData is not read for it.
            if (uData.TDUnitData.Type != 3) {
                if (uData.MData != null) {
                    unitTypeName = System.Enum.GetName(typeof(UnitTypeName), uData.MData.UnitType);
                    prefabName = string.IsNullOrEmpty(playerJobName) ? uData.MData.PrefabName : playerJobName + "_" + uData.MData.PrefabName;
                    // Summoned units are not passed to PutLimit.
                    if (!uData.IfSummon) {
                        Singleton<BattleMapDataManage>.Instance.PutLimit(uData);
                    }
                }
                else {
                    GameLog.LogError(GameLog.GameLogType.Battle, "BattleManagerDisplay CreateUnit() MData==null id=" + uData.ID + " ModelID=" + uData.ModelID);
                }
            }
            else {
                unitTypeName = "Spells";
                prefabName = string.IsNullOrEmpty(playerJobName) ? unitTypeName : playerJobName + "_" + unitTypeName;
            }

            // Path plus prefab name, handed to SetUnitData. It is the same pair that AddCacheObj
            // receives next.
            string fullpath = CharacterPath + prefabName;

            GameObject go = AddCacheObj(CharacterPath, prefabName, uData.Position, uData.Scale, uData.Angle);
            if (go != null) {
                go.transform.parent = SingletonMonoBehaviour<UnitRootManage>.Instance.GetRoot(uData.Player);
                // The rotation comes from the local player's data for the unit's owner, so both
                // sides face the right way from this client's view.
                go.transform.eulerAngles = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().GetAngles(uData.Player);
                go.name = uData.TDUnitData.Id + "_" + unitTypeName + "_" + uData.ID;
                // A pooled or prefab object may already carry the component, so it is reused
                // instead of adding a second one.
                UBaseDisplay ubd = go.GetComponent(ty) as UBaseDisplay;
                if (ubd == null) {
                    ubd = go.AddComponent(ty) as UBaseDisplay;
                }
                ubd.SetUnitData(uData.ID, fullpath);
                Singleton<DisplayManage>.Instance.AddDisplay(ubd);

                // MapPositionManager only records a footprint for unit data of Type 1 with a valid
                // Area. For any other unit this call does nothing.
                MapPositionManager.Instance.AddBuildingArea(uData.ID, uData.TDUnitData, uData.Position);
            }
            else {
                GameLog.LogError(GameLog.GameLogType.Battle, "BattleManagerDisplay CreateUnit() AddCacheObj CharacterPath=" + CharacterPath + " prefabName=" + prefabName + " NULL !!!!!!!!!!!!!!");
            }
        }
    }

    /// <summary>
    /// 播放单位声音
    /// </summary>
    /// <param name="unitSoundId"></param>
    /// <param name="type"></param>
    /// <param name="loop"></param>
    public void PlaySound(int unitSoundId, UnitSoundTypeName type, bool loop = false) {
        // A sound ID of 0 or below means there is no sound, and nothing is played.
        if (unitSoundId > 0) {
            var unitSoundData = TD_UnitSoundDataManage.Instance.GetTD_UnitSoundData(unitSoundId);
            if (unitSoundData != null) {
                var unitSoundDataType = unitSoundData.GetType();
                // The enum value's name is used as a field name on the sound data. For example,
                // SkillProcess reads the public field "SkillProcess". Non-public fields are not
                // found by GetField, so they take the log branch.
                string typeName = System.Enum.GetName(typeof(UnitSoundTypeName), type);
                var fInfo = unitSoundDataType.GetField(typeName);
                if (fInfo != null) {
                    var data = fInfo.GetValue(unitSoundData);
                    // If the field is not a string, or is empty, nothing is queued and nothing is
                    // logged.
                    var sound = data as string;
                    if (!string.IsNullOrEmpty(sound) && ActionManage != null) {
                        ActionManage.AddAction(new TAction.SystemSound(sound, loop));
                    }
                }
                else {
                    GameLog.LogError(GameLog.GameLogType.Battle, "BattleManagerDisplay PlaySound() unitSoundId=" + unitSoundId + " type=" + type + " typeName=" + typeName);
                }
            }
        }
    }

    /// <summary>
    /// 在战场中播放一个特效
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="position"></param>
    /// <param name="rotion"></param>
    /// <param name="scale"></param>
    public void PlayEffect(string effectName, Vector3 pos, Quaternion rotion, Vector3 scale, int layer, string sound, Transform parentTransform, Transform targetTransform) {
        // An empty effect name is ignored. Otherwise the effect is only queued here, and it is
        // built when ActionManage runs it.
        if (!string.IsNullOrEmpty(effectName)) {
            ActionManage.AddAction(new TAction.UnitEffect(EManage, effectName, pos, rotion, scale, layer, sound, parentTransform, targetTransform));
        }
    }

    /// <summary>
    /// 显示冷却时间块
    /// </summary>
    /// <param name="showTime"></param>
    /// <param name="targetPos"></param>
    public void ShowUICoolDown(float showTime, Vector3 targetPos) {
        // A showTime of 0 or below is ignored. The prefab is loaded on every call.
        if (showTime > 0) {
            var prefab = ResourceManager.Instance.LoadAsset<GameObject>("Prefab/Battle/UI/CoolDownSlider", "CoolDownSlider");
            ActionManage.AddAction(new TAction.UICoolDown(prefab, showTime, targetPos));
        }
    }

    /// <summary>
    /// Creates the root lazily under this display, so projectiles are grouped and move with it.
    /// </summary>
    public Transform GetProjectileRoot() {
        if (ProjectileRoot == null) {
            ProjectileRoot = new GameObject("ProjectileRoot").transform;
            ProjectileRoot.parent = this.transform;
        }
        return ProjectileRoot;
    }

    /// <summary>
    /// Any failure in AddCacheObj leaves nothing tracked. Dictionary.Add throws if the same
    /// projectile ID is created twice without a DelProjectile in between.
    /// </summary>
    public void CreateProjectile(ProjectileAI pAI) {
        var go = AddCacheObj(EffectPath, pAI.PrefabName, pAI.Postion, pAI.Scale, pAI.Angle);
        if (go != null) {
            go.transform.parent = GetProjectileRoot();
            ProjectileGameObjectDictionary.Add(pAI.ID, go);

            var skillData = TD_SkillDataManage.Instance.GetTD_SkillData(pAI.SkillID);
            if (skillData != null) {
                // Starts a looping sound and stores its handle on the ProjectileAI, so
                // DelProjectile can stop it.
                pAI.Sound = SoundManage.PlayUnitSound(skillData.SkillSoundID, UnitSoundTypeName.SkillProcess, true);
            }
        }
    }
    /// <summary>
    /// An ID that was never created, or was already deleted, is a no-op.
    /// </summary>
    public void DelProjectile(ProjectileAI pAI) {
        GameObject go = null;
        ProjectileGameObjectDictionary.TryGetValue(pAI.ID, out go);
        if (go != null) {
            SoundManage.DelAudioSource(pAI.Sound);
            var skillData = TD_SkillDataManage.Instance.GetTD_SkillData(pAI.SkillID);
            if (skillData!=null) {
                Vector3 loc = go.transform.position;
                // The hit effect plays at the projectile's last drawn position. It is routed
                // through BattleManager.Instance, not this display directly.
                BattleManager.Instance.PlayEffect(skillData.ProjectileHitEffect, loc, Quaternion.identity, Vector3.one, LayerMask.NameToLayer("Default"), string.Empty, null, null);
            }
            // The entry is removed before the object goes back to the pool, so ProjectileUpdata
            // stops moving it. The key is EffectPath plus PrefabName, the same two strings given
            // to AddCacheObj in CreateProjectile.
            ProjectileGameObjectDictionary.Remove(pAI.ID);
            DelCacheObj(EffectPath + pAI.PrefabName, go);
        }
    }

    /// <summary>
    /// Copies each projectile's logical position and rotation onto its GameObject. Entries whose AI
    /// is no longer found by ProjectileAIManage keep their last pose.
    /// </summary>
    void ProjectileUpdata() {
        foreach (var item in ProjectileGameObjectDictionary) {
            if (item.Value != null) {
                var pAI = Singleton<ProjectileAIManage>.Instance.GetProjectileAI(item.Key);
                if (pAI != null) {
                    item.Value.transform.position = pAI.Postion;
                    item.Value.transform.rotation = pAI.Angle;
                }
            }
        }
    }
    #endregion 战斗
}
