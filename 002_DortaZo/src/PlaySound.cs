/*
 * Plays a UI sound when the chosen trigger fires: enable, disable, click, press, release, or a
 * press event that follows a drag. The first successful play looks up the ID in the sound table,
 * which supplies the clip, its priority and a volume factor. The loaded clip is then cached and
 * reused by later plays.
 */
using UnityEngine;

/// <summary>
/// 播放UI声音
/// </summary>
[AddComponentMenu("NGUI/Interaction/Play Sound (2D/3D)")]
public class PlaySound : MonoBehaviour
{
    /// <summary>
    /// 声音片段
    /// </summary>
    AudioClip audioClip;
    /// <summary>
    /// 声音ID
    /// </summary>
    public string soundID;
    /// <summary>
    /// 触发模式类型
    /// </summary>
    public enum Trigger
    {
        OnClick,
        OnPress,
        OnRelease,
        OnEnable,
        OnDisable,
        OnDragRelease
    }

    /// <summary>
    /// 触发模式
    /// </summary>
    public Trigger trigger = Trigger.OnRelease;
    /// <summary>
    /// 音源优先级
    /// </summary>
    int td_priority = 128;
    /// <summary>
    /// 音源大小
    /// </summary>
    [Range(0f, 1f)]
    public float volume = 1;
    /// <summary>
    /// 音源的采样值
    /// </summary>
    [Range(0f, 2f)]
    public float pitch = 1;

    bool mIsOver = false;
    bool isDrag = false;

    void OnEnable()
    {
        if (trigger == Trigger.OnEnable)
        {
            Play(soundID);
        }
    }

    void OnDisable()
    {
        if (trigger == Trigger.OnDisable)
        {
            Play(soundID);
        }
    }

    void OnPress(bool isPressed)
    {
        if (trigger == Trigger.OnPress)
        {
            // In OnPress mode, a press event that repeats the last state is ignored, so one press
            // plays one sound.
            if (mIsOver == isPressed) return;
            mIsOver = isPressed;
        }

        if ((isPressed && trigger == Trigger.OnPress) ||
            (!isPressed && trigger == Trigger.OnRelease))
        {
            Play(soundID);
        }
        // In OnDragRelease mode, the first press event after OnDrag set isDrag plays the sound and
        // clears the flag.
        if (trigger == Trigger.OnDragRelease && isDrag)
        {
            isDrag = false;
            Play(soundID);
        }
    }

    void OnDrag()
    {
        if (trigger == Trigger.OnDragRelease)
        {
            isDrag = true;
        }
    }

    void OnClick()
    {
        if (trigger == Trigger.OnClick)
        {
            Play(soundID);
        }
    }
    /// <summary>
    /// 播放一个声音，尽量避免在代码中调用此方法
    /// </summary>
    /// <param name="sID"></param>
    public void Play(string sID)
    {
        if (null == audioClip)
        {
            if (string.IsNullOrEmpty(soundID)) return;
            TD_SoundData td_soundata = TD_SoundDataManage.Instance.GetTD_SoundData(sID);
            if (td_soundata != null)
            {
                audioClip = ResourceManager.Instance.LoadAsset<AudioClip>("Sound/" + td_soundata.FileName, td_soundata.FileName);
                // The table volume is a percentage. For example, volume 1 with a table Volume of
                // 80 gives 1 × 0.8 = 0.8, and values above 100 clamp to 1. This runs only when the
                // clip is loaded, so the factor is applied once.
                volume = volume * Mathf.Clamp01(td_soundata.Volume*0.01f);
                td_priority = td_soundata.Priority;
            }
        }
        if (null != audioClip)
        {
            GameTools.PlaySound(audioClip, td_priority, volume, pitch);
        }
    }
}
