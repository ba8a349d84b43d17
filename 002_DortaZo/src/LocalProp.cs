/*
 * Persists one named volume in PlayerPrefs, loading it lazily on first read with a default of 1.
 */
using UnityEngine;

/// <summary>
/// 本地声音数据存储
/// </summary>
public class LocalProp
{
    bool mLoaded = false;
    float mGlobalVolume = 1f;

    public LocalProp(string propName)
    {
        PropName = propName;
    }
    public LocalProp(string propName, float soundVolume)
    {
        PropName = propName;
        this.SoundVolume = soundVolume;
    }

    public string PropName { get; private set; }

    public float SoundVolume
    {
        get
        {
            if (!mLoaded)
            {
                mLoaded = true;
                mGlobalVolume = PlayerPrefs.GetFloat(PropName, 1f);
            }
            return mGlobalVolume;
        }
        set
        {
            // The comparison reads through the getter, forcing the stored value to load first, so
            // only real changes are written back.
            if (SoundVolume != value)
            {
                mLoaded = true;
                mGlobalVolume = value;
                PlayerPrefs.SetFloat(PropName, value);
            }
        }
    }
}
