/*
 * Sets up the battle scene when the object wakes, then serves as the scene's camera-effect entry
 * point. Awake publishes the object as the static Instance and calls Init. Init finds the camera
 * on the object tagged "Player" and registers it with a CameraShake component added here. It then
 * finds the Animator on a child named CamRoot and initializes BattleMap. Other code reaches the
 * object through Instance to play the end-of-battle camera animation or a preset screen shake, and
 * Instance is cleared when the object is destroyed.
 */
using System;
using UnityEngine;

public class Battle : MonoBehaviour {
    public static Battle Instance;

    Animator CamAnimator;

    Camera BattleCam;

    public bool IsShowModel = true;

    void Awake()
    {
        GameLog.Log(GameLog.GameLogType.Error, "Battle Awake()=====================================================");

        Instance = this;
        
        Init();
    }

    void Init() {

        // The camera comes from the object tagged "Player", not from this object, so that camera
        // must already be in the scene when Awake runs.
        BattleCam = GameObject.FindGameObjectWithTag("Player").GetComponent<Camera>();
        if (BattleCam == null)
        {
            GameLog.LogError(GameLog.GameLogType.Error, "Battle Init() BattleCam == null !!!");
        }
        else
        {
            ThinksquirrelSoftware.Utilities.CameraShake cameraShake = gameObject.AddComponent<ThinksquirrelSoftware.Utilities.CameraShake>();
            cameraShake.cameras.Add(BattleCam);
        }

        InitAnimator();

        BattleMap.InitMap();
    }

    void InitAnimator()
    {
        // CamRoot is looked up by name under this object; if it is missing, CamAnimator stays null
        // and PlayBattleEndAnimator only logs an error.
        Transform t = GameTools.ByNameFind(gameObject.transform, "CamRoot");
        if(t == null)
        {
            GameLog.LogError(GameLog.GameLogType.Error, "Battle InitAnimator() CamRoot==null");

            return;
        }

        CamAnimator = t.gameObject.GetComponent<Animator>();
    }

    /// <summary>
    /// ==播放战斗结束动画
    /// </summary>
    public void PlayBattleEndAnimator() {

        if (CamAnimator != null)
        {
            CamAnimator.SetTrigger("EndTrigger");
        }
        else
        {
            GameLog.LogError(GameLog.GameLogType.Error, "Battle InitAnimator() CamAnimator==null");
        }
    }
    /// <summary>
    /// 震动屏幕
    /// </summary>
    /// <param name="type">震动类型</param>
    public void ShockScreen(int type)
    {
        // Zero or negative types do nothing. Types above 3 match no branch below and call Shake
        // with a wave count of 0 and zero vectors.
        if(type <= 0)
        {
            return;
        }

        int shockWaveCount = 0;
        Vector3 IncomingShake = Vector3.zero;
        Vector3 OutRangeShake = Vector3.zero;
        float BoomDelay = 0;
        float Range = 0;
        float ShakeSpeed = 0;
        float BlowUpStrength = 1.0f;
        bool isConstraintToCamera = true;
        // The presets differ only in wave count and magnitude: type 1 gives one wave at 0.02, type
        // 2 two waves at 0.04, and type 3 three waves at 0.15. Delay, range, speed and strength
        // are the same for all three.
        if(type == 1)
        {
            shockWaveCount = 1;
            IncomingShake = new Vector3(0.02f, 0.02f, 0.02f);
            OutRangeShake = new Vector3(0.02f, 0.02f, 0.02f);
            BoomDelay = 0.1f;
            Range = 40;
            ShakeSpeed = 0.5f;
            BlowUpStrength = 1.0f;
            isConstraintToCamera = false;
        }
        else if(type == 2)
        {
            shockWaveCount = 2;
            IncomingShake = new Vector3(0.04f, 0.04f, 0.04f);
            OutRangeShake = new Vector3(0.04f, 0.04f, 0.04f);
            BoomDelay = 0.1f;
            Range = 40;
            ShakeSpeed = 0.5f;
            BlowUpStrength = 1.0f;
            isConstraintToCamera = false;
        }
        else if (type == 3)
        {
            shockWaveCount = 3;
            IncomingShake = new Vector3(0.15f, 0.15f, 0.15f);
            OutRangeShake = new Vector3(0.15f, 0.15f, 0.15f);
            BoomDelay = 0.1f;
            Range = 40;
            ShakeSpeed = 0.5f;
            BlowUpStrength = 1.0f;
            isConstraintToCamera = false;
        }

        ThinksquirrelSoftware.Utilities.CameraShake.Shake(shockWaveCount, IncomingShake, OutRangeShake, BoomDelay, Range, ShakeSpeed, BlowUpStrength, isConstraintToCamera);
    }
    void OnDestroy() {
        // After destruction, Instance is null, so callers must check it before use.
        Instance = null;
    }
}
