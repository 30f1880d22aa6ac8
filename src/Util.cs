/*
 * Static helpers for loading prefabs and audio from Resources, vibrating the device and playing
 * sounds. Vibration and sound are skipped when the user has switched them off in UserDataManager.
 * Loaded clips are kept by name in a shared dictionary, so each clip is loaded from Resources only
 * once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using synomexTools;

public class Util
{
    public static Dictionary<string, AudioClip> audioClips =
	    new Dictionary<string, AudioClip>();

    /// <summary>
    /// 根据路径获取GameObject
    /// </summary>
    /// <param name="path">Resources下的路径</param>
    public static GameObject GetObjectByPath(string path)
    {
        // Loads the prefab asset without creating an instance; a missing path logs an error and
        // returns null.
        GameObject obj = Resources.Load(path) as GameObject;

        if (obj == null)
        {
            Debug.LogError("resource下对应路径的资源不存在！");
        }

        return obj;
    }

    /// <summary>
    /// 震动
    /// </summary>
    public static void ShakeMobile()
    {
        if (!UserDataManager.Instance.IsCloseShake)
        {
            Handheld.Vibrate();
        }
    }

    /// <summary>
    /// 根据名称获取声音
    /// </summary>
    /// <param name="name">声音名称</param>
    public static AudioClip GetVoiceByName(string name)
    {
        if (audioClips.ContainsKey(name))
        {
            return audioClips[name];
        }

        AudioClip clip = Resources.Load<AudioClip>("Voices/" + name);
        // Failed loads are not stored, so a missing name is retried and logs an error again on
        // every call.
        if (clip == null)
        {
            Debug.LogError("resource下对应路径的资源不存在！");
        }
        else
        {
            audioClips.Add(name, clip);
        }

        return clip;
    }

    /// <summary>
    /// 在主摄像机位置播放声音
    /// </summary>
    /// <param name="name">声音名称</param>
    /// <param name="volume">音量</param>
    public static void PlayVoice(string name, float volume = 1f)
    {
        if (!UserDataManager.Instance.IsCloseVoice)
        {
            // PlayClipAtPoint creates a temporary audio source at the main camera's position,
            // which then plays the clip at the given volume.
            AudioSource.PlayClipAtPoint(GetVoiceByName(name), Camera.main.transform.position, volume);
        }
    }
}
