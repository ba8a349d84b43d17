/*
 * Plays background music through a single AudioSource, which the singleton adds to its own
 * GameObject the first time a track is set. Callers either pass a sound ID or have one drawn at
 * random from a semicolon-separated config value. The track is then either configured and played
 * at once, or handed to a coroutine that fades the current track down, stops it and starts the
 * next. Stopping with a fade passes an empty ID, so nothing follows the fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BGMManager : SingletonMonoBehaviour<BGMManager>
{
	private AudioSource aSource;

	public static float SoundVolume {
		// Only the sign of the value is used: a positive value resumes the existing source and
		// zero or below stops it, without changing its volume.
		set {
			if (null == SingletonMonoBehaviour<BGMManager>.Instance.aSource) {
				return;
			}
			if (value > 0.0f) {
				SingletonMonoBehaviour<BGMManager>.Instance.aSource.Play();
			} else {
				SingletonMonoBehaviour<BGMManager>.Instance.aSource.Stop();
			}
		}
	}
	
	/// <summary>
	/// 播放游戏主界面背景音乐
	/// </summary>
	public static void RandomPlayLoobyBGM()
	{
		CommonIDPlayBGM("BGM_Pack_Main");
	}

	/// <summary>
	/// Random播放对战界面背景音乐
	/// </summary>
	public static void RandomPlayBattleBGM()
	{
		CommonIDPlayBGM("BGM_Pack_BattleRegular");
	}

	private static void CommonIDPlayBGM(string commonID)
	{
		TD_CommonConfigData tdInfo = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData(commonID);

		if (null == tdInfo || string.IsNullOrEmpty(tdInfo.Value)) {
			return;
		}

		string[] bgms = tdInfo.Value.Split(';');

		// The integer overload's upper bound is exclusive, so "A;B" yields index 0 or 1. An empty
		// entry left by a trailing semicolon can be drawn, and SetBGMSoundInfo then returns
		// without changing the clip.
		int i = Random.Range(0, bgms.Length);

		PlayBGM(bgms[i], true);
	}


	/// <summary>
	/// 播放背景音乐
	/// </summary>
	/// <param name="bgmSoundID">Bgm sound I.</param>
	/// <param name="isExcessive">是不是过度播放.</param>
	/// <param name="isLoop">循环音乐.</param>
	public static void PlayBGM(string bgmSoundID, bool isExcessive = false, bool isLoop = true)
	{
		if (null == GameTools.Listener) {
			return;
		}

		if (isExcessive) {
			// The coroutine is started by name so that this StopCoroutine call can cancel a fade
			// already running before a new one begins.
			SingletonMonoBehaviour<BGMManager>.Instance.StopCoroutine("FadeOutBGM");
			SingletonMonoBehaviour<BGMManager>.Instance.StartCoroutine("FadeOutBGM", new KeyValuePair<string, bool>(bgmSoundID, isLoop));
		} else {
			SingletonMonoBehaviour<BGMManager>.Instance.SetBGMSoundInfo(bgmSoundID, 1.0f, 1.0f, isLoop);
			SingletonMonoBehaviour<BGMManager>.Instance.aSource.Play();
		}
	}
	
	/// <summary>
	/// 停止播放背景音乐
	/// </summary>
	/// <param name="isExcessive">是不是过度播放.</param>
	public static void StopBGM(bool isExcessive = false)
	{
		if (isExcessive) {
			SingletonMonoBehaviour<BGMManager>.Instance.StopCoroutine("FadeOutBGM");
			SingletonMonoBehaviour<BGMManager>.Instance.StartCoroutine("FadeOutBGM", new KeyValuePair<string, bool>(string.Empty, false));
		} else if (null != SingletonMonoBehaviour<BGMManager>.Instance.aSource) {
			SingletonMonoBehaviour<BGMManager>.Instance.aSource.Stop();
		}
	}

	/// <summary>
	/// 设置背景音乐信息
	/// </summary>
	/// <param name="bgmSoundID">Bgm sound I.</param>
	/// <param name="volume">Volume.</param>
	/// <param name="pitch">Pitch.</param>
	/// <param name="loop">循环音乐.</param>
	private void SetBGMSoundInfo(string bgmSoundID, float volume = 1.0f, float pitch = 1, bool loop = true)
	{
		// Volumes of 0.01 or below are treated as silent, so the current clip and settings stay as
		// they are.
		if (string.IsNullOrEmpty(bgmSoundID) || volume <= 0.01f) {
			return;
		}
		
		TD_SoundData soundData = TD_SoundDataManage.Instance.GetTD_SoundData(bgmSoundID);
		if (null == soundData) {
			return;
		}
		
		if (null == aSource) {
			aSource = gameObject.AddComponent<AudioSource>();
		}
		
		aSource.clip = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<AudioClip>("Sound/" + soundData.FileName, soundData.FileName);
		// The table volume is a percentage, clamped to the 0 to 1 range. For example, volume 1,
		// BGMSoundVolume 0.5 and table volume 80 give 1 × 0.5 × 0.8 = 0.4. A table volume of 150
		// clamps to 1.
		aSource.volume = volume * GameTools.BGMSoundVolume * Mathf.Clamp01(soundData.Volume * 0.01f);
		aSource.loop = loop;
		aSource.priority = soundData.Priority;
		aSource.pitch = pitch;
	}
	
	/// <summary>
	/// 执行背景音乐的淡出淡入
	/// </summary>
	/// <returns>The out BGM.</returns>
	/// <param name="data">Next bgm sound ID and loop flag.</param>
	private IEnumerator FadeOutBGM(KeyValuePair<string, bool> data)
	{
		string nextBGMSoundID = data.Key;
		bool isLoop = data.Value;
		
		if (null != aSource) {
			float time = 0.0f;
			float playTime = Config.Instance.BGMFadeOutTime;
			float startVolume = aSource.volume;
			// The fade ends at 10% of the starting volume rather than at silence, and Stop then
			// cuts the track. If the fade time is zero or less, the loop is skipped and the track
			// stops at once.
			float endVolume = startVolume * 0.1f;
			
			while(time < playTime) {
				time += Time.deltaTime;
				// On the last frame, time / playTime can exceed 1. Lerp clamps it, so the volume
				// never drops below endVolume.
				aSource.volume = Mathf.Lerp(startVolume, endVolume, time / playTime);
				yield return 0;
			}
			
			aSource.Stop();
			yield return 0;
		}
		
		if (!string.IsNullOrEmpty(nextBGMSoundID)) {
			SetBGMSoundInfo(nextBGMSoundID, 1.0f, 1.0f, isLoop);
			aSource.Play();
		} else if (null != aSource) {
			aSource.Stop();
		}
		
		yield return 0;
	}
}
