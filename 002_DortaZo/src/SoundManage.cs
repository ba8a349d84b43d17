/*
 * Central audio helper. Background music plays on one AudioSource on the manager's own object,
 * while each sound effect gets a new child GameObject with its own AudioSource. Music volume
 * persists in PlayerPrefs under "BGMSound", and effect volume is held by NGUITools.soundVolume.
 * Table-driven sounds pass through three steps: PlayUnitSound picks a sound ID from a unit sound
 * row by field name, PlayTDSoundData looks up the file, priority and volume, and AddAudioSource
 * loads the clip from Sound/ and plays it. Init also tries to find or add an AudioListener.
 */
using UnityEngine;
using System.Reflection;

public class SoundManage : SingletonMonoBehaviour<SoundManage>
{
    [HideInInspector]
    private static float _bgmVolume = 1f;

    /// <summary>
    /// Incremented once per created effect source, so the GameObject names are distinct, for
    /// example AudioSource_hit_1, then AudioSource_hit_2.
    /// </summary>
    private static int SoundIndex = 0;

    private static AudioListener _adListener = null;
    /// <summary>
    /// Searches again whenever the cached listener is gone or not active according to
    /// NGUITools.GetActive.
    /// </summary>
    private static AudioListener AdListener
    {
        get
        {
            if (_adListener == null || !NGUITools.GetActive(_adListener))
            {
                _adListener = InitAudioListener();
            }
            return _adListener;
        }
    }

    /// <summary>
    /// Prefers the first active AudioListener in the scene. Otherwise it adds one to Camera.main
    /// or, when there is no main camera, to any camera found. It returns null when the scene has no
    /// camera.
    /// </summary>
    private static AudioListener InitAudioListener()
    {
        AudioListener audioListener = null;
        AudioListener[] existingListeners = UnityEngine.Object.FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
        if (existingListeners != null)
        {
            for (int i = 0; i < existingListeners.Length; i++)
            {
                if (NGUITools.GetActive(existingListeners[i]))
                {
                    audioListener = existingListeners[i];
                    break;
                }
            }
        }

        if (audioListener == null)
        {
            // No listener found: Find the main camera and attach a listener to it.
            Camera cameraMain = Camera.main;

            if (cameraMain == null)
            {
                // If there is no main camera, then just use the first camera we can find
                cameraMain = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
            }

            if (cameraMain != null)
            {
                audioListener = cameraMain.gameObject.AddComponent<AudioListener>();
            }
        }
        return audioListener;
    }

    protected override void Init()
    {
        _adListener = InitAudioListener();
    }

    /// <summary>
    /// 获取或设置全局的BGM音量
    /// </summary>
    public static float BGMVolume
    {
        get
        {
            // When a saved preference exists, it overrides the field on every read, so a saved
            // value wins over the default of 1.
            if (PlayerPrefs.HasKey("BGMSound"))
            {
                _bgmVolume = PlayerPrefs.GetFloat("BGMSound", 1.0f);
            }
            return _bgmVolume;
        }
        set
        {
            _bgmVolume = value;
            PlayerPrefs.SetFloat("BGMSound", value);
            // The new volume is applied at once to the music AudioSource on the manager, if there
            // is one.
            AudioSource audioSource = SingletonMonoBehaviour<SoundManage>.Instance.GetComponent<AudioSource>();
            if (audioSource != null)
            {
                audioSource.volume = _bgmVolume;
            }
        }
    }

    /// <summary>
    /// 获取或设置全局的音效（技能、玩家声音等）音量
    /// </summary>
    public static float SoundVolume
    {
        get
        {
            return NGUITools.soundVolume;
        }
        set
        {
            NGUITools.soundVolume = value;
        }
    }

    /// <summary>
    /// 给SoundManage对象添加AudioSource组件，并立即播放相应音效。
    /// 音量已统一调整（不要在外面重复设置音量了）
    /// </summary>
    public static AudioSource AddAudioSource(string audioName, bool loop = false, int priority = 128, float volume = 1.0f, float pitch = 1.0f)
    {
        // Returns null without playing when effect volume is zero or below, when the name is
        // empty, or when the clip fails to load.
        if (GameTools.EffectSoundVolume > 0 && !string.IsNullOrEmpty(audioName))
        {
            AudioClip audioClip = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<AudioClip>("Sound/" + audioName, audioName);
            if (audioClip != null)
            {
                string audioSourceName = "AudioSource_" + audioName + "_" + (++SoundIndex);
                // Each call creates a new GameObject, which stays until it is destroyed, for
                // example by DelAudioSource.
                AudioSource audioSource = new GameObject(audioSourceName).AddComponent<AudioSource>();
                if (audioSource != null)
                {
                    audioSource.clip = audioClip;
                    audioSource.loop = loop;
                    audioSource.priority = priority;
                    audioSource.volume = volume;
                    audioSource.pitch = pitch;
                    audioSource.Play();

                    audioSource.gameObject.transform.parent = SingletonMonoBehaviour<SoundManage>.Instance.gameObject.transform;

                    return audioSource;
                }
            }
            else
            {
                GameLog.LogError(GameLog.GameLogType.Thunder, "SoundManage AddAudioSource() audioName=" + audioName + " not exit");
            }
        }
        return null;
    }

    public static void DelAudioSource(AudioSource audioSource)
    {
        if (audioSource != null && audioSource.gameObject != null)
        {
            // DestroyImmediate removes the object at once, not at the end of the frame.
            DestroyImmediate(audioSource.gameObject);
        }
    }
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="audioName">背景音乐的资源名</param>
    /// <param name="loop">是否循环播放</param>
    public static void PlayBGM(string audioName, bool loop, int priority = 128, float volume = 1.0f, float pitch = 1.0f)
    {
        if (!string.IsNullOrEmpty(audioName))
        {
            // Uses the name both in the Sound/ path and as the asset name, then passes the clip to
            // the AudioClip overload.
            AudioClip audioClip = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<AudioClip>("Sound/" + audioName, audioName);
            if (audioClip != null)
            {
                PlayBGM(audioClip, loop, priority, volume, pitch);
            }
            else
            {
                GameLog.LogError(GameLog.GameLogType.Thunder, "SoundManage PlayBGM() audioName=" + audioName + " not exit");
            }
        }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="audioClip">背景音乐资源</param>
    /// <param name="loop">是否循环播放</param>
    public static void PlayBGM(AudioClip audioClip, bool loop, int priority = 128, float volume = 1.0f, float pitch = 1.0f)
    {
        if (audioClip == null)
        {
            return;
        }
        //播放背景音乐前，Sound对象身上的音都停止播放
        AudioSource audioSource = SingletonMonoBehaviour<SoundManage>.Instance.GetComponent<AudioSource>();
        // The music source is created on first use and reused afterwards. Later PlayBGM calls,
        // BGMVolume and SetBGMMute all act on this same component.
        if (audioSource == null)
        {
            audioSource = SingletonMonoBehaviour<SoundManage>.Instance.gameObject.AddComponent<AudioSource>();
        }
        // Passing the clip that is already assigned and playing returns early. It does not apply
        // new loop, volume or pitch.
        if(audioSource.clip == audioClip && audioSource.isPlaying)
        {
            GameLog.Log(GameLog.GameLogType.Thunder, "SoundManage PlayBGM audioSource.clip == audioClip");
            return;
        }
        //先停止当前背景音乐，播放新的音乐前要先设置资源（不要先赋clip给AudioSource）
        audioSource.loop = loop;
        audioSource.priority = priority;
        audioSource.volume = volume;
        audioSource.pitch = pitch;
        GameLog.Log(GameLog.GameLogType.Thunder, "SoundManage PlayBGM() volume=" + audioSource.volume);
        // The volume set here is the passed argument, which defaults to 1.0.
        audioSource.Stop();
        audioSource.clip = audioClip;
        audioSource.Play();
    }

    /// <summary>
    /// 停止背景音乐
    /// </summary>
    public static void StopBGM()
    {
        //停止前，Sound对象身上的音都停止播放
        AudioSource audioSource = SingletonMonoBehaviour<SoundManage>.Instance.GetComponent<AudioSource>();
        if (audioSource != null)
        {
            // Stop leaves the clip assigned; a later PlayBGM with the same clip starts it again.
            audioSource.Stop();
        }
    }

    /// <summary>
    /// 静音背景音乐
    /// </summary>
    public static void SetBGMMute(bool active)
    {
        AudioSource audioSource = SingletonMonoBehaviour<SoundManage>.Instance.GetComponent<AudioSource>();
        if (audioSource != null)
        {
            // Mute silences output but keeps playback position and volume unchanged.
            audioSource.mute = active;
        }
    }

    public static AudioSource PlayTDSoundData(string soundID, bool loop = false)
    {
        AudioSource audioSource = null;
        if (!string.IsNullOrEmpty(soundID))
        {
            TD_SoundData soundData = TD_SoundDataManage.Instance.GetTD_SoundData(soundID);
            if (soundData != null)
            {
                // The table volume is a percentage scaled into 0–1 and multiplied by the effect
                // volume. Volume 80 with SoundVolume 0.5 gives 0.4, and Volume 150 clamps to 1
                // before scaling, giving 0.5.
                audioSource = AddAudioSource(soundData.FileName, loop, soundData.Priority, SoundVolume * Mathf.Clamp01(soundData.Volume * 0.01f));
            }
        }
        return audioSource;
    }

    /// <summary>
    /// 播放unit 特殊音效 并动态创建audioSource
    /// </summary>
    public static AudioSource PlayUnitSound(int unitSoundId, UnitSoundTypeName type, bool loop = false)
    {
        AudioSource audioSource = null;
        // An id of zero or below returns null without a table lookup.
        if (unitSoundId > 0)
        {
            TD_UnitSoundData unitSound = TD_UnitSoundDataManage.Instance.GetTD_UnitSoundData(unitSoundId);
            if (unitSound != null)
            {
                System.Type type1 = unitSound.GetType();
                string tName = System.Enum.GetName(typeof(UnitSoundTypeName), type);
                // Looks up a public field on the row whose name equals the enum member's name, so
                // the two names must match exactly; otherwise the error below is logged.
                FieldInfo field = type1.GetField(System.Enum.GetName(typeof(UnitSoundTypeName), type));
                if (field != null)
                {
                    // A field that is not a string gives null through the as cast, and a null or
                    // empty ID plays nothing.
                    string soundId = field.GetValue(unitSound) as string;
                    if (!string.IsNullOrEmpty(soundId))
                    {
                        audioSource = PlayTDSoundData(soundId, loop);
                    }
                }
                else
                {
                    GameLog.LogError(GameLog.GameLogType.Mt, "SoundManage PlayUnitSound() unitSoundId=" + unitSoundId + " type=" + type + " typeName=" + tName);
                }
            }
        }
        return audioSource;
    }
}
