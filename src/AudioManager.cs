/*
 * Keeps the registered AudioSources and sets their mute flag from the saved sound setting whenever
 * IsCloseVoice changes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声源管理：按声音设置静音
/// </summary>
public class AudioManager
{
    private List<AudioSource> audioSources = new List<AudioSource>();

    public static AudioManager Instance { get; } = new AudioManager();

    private AudioManager()
    {
    }

    /// <summary>
    /// 登记声源，同一声源只登记一次
    /// </summary>
    public void AddSource(AudioSource source)
    {
        if (!audioSources.Contains(source))
        {
            audioSources.Add(source);
        }
    }

    /// <summary>
    /// Only sources registered so far are updated; a source added later keeps its own mute value
    /// until the next refresh.
    /// </summary>
    public void RefreshAudioSources()
    {
        foreach (AudioSource source in audioSources)
        {
            source.mute = UserDataManager.Instance.IsCloseVoice;
        }
    }
}
