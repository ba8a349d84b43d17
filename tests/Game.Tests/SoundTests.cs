using System;
using UnityEngine;
using Xunit;

public class SoundTests
{
    /// <summary>
    /// What the console shows while a Launcher command runs and a frame follows (AudioSource prints there).
    /// </summary>
    public static string Capture(string command)
    {
        return GameLogTests.Capture(() =>
        {
            Program.Run(command);
            PlayerLoop.RunFrame();
        });
    }

    [Fact]
    public void TheLobbyPlaysItsMusicAndAButtonItsSoundAtTheStoredVolumes()
    {
        Session.EnsureLobby();
        AudioSource music = SingletonMonoBehaviour<BGMManager>.Instance.GetComponent<AudioSource>();
        Assert.True(Session.RunUntil(() => music.isPlaying && music.clip.name.StartsWith("BGM_Main_0")));
        Assert.StartsWith("BGM_Main_0", music.clip.name);
        Assert.Equal(0.8f * GameTools.BGMSoundVolume, music.volume, 3);

        // A stored volume of 0 silences the UI sounds; the same clip again within 0.1 s would be dropped anyway.
        GameTools.EffectSoundVolume = 0f;
        Assert.DoesNotContain("UI_Button_Click", Capture("click _battleBtn"));
        GameTools.EffectSoundVolume = 1f;
        float silentAt = RealTime.time;
        Session.RunUntil(() => RealTime.time > silentAt + 0.2f);
        Assert.Contains("Audio PlayOneShot: UI_Button_Click volume 1 loop False", Capture("click _battleBtn"));
    }
}
