/*
 * Reads and writes player settings and coins directly through PlayerPrefs on each access, with
 * nothing cached in memory. Changing the sound setting also updates the mute flag of the
 * registered audio sources.
 */
using UnityEngine;

/// <summary>
/// 玩家数据，存于PlayerPrefs
/// </summary>
public class UserDataManager
{
    private const string USER_NAME = "USER_NAME";
    private const string COIN = "COIN";
    private const string IS_CLOSE_VOICE = "IS_CLOSE_VOICE";
    private const string IS_CLOSE_SHAKE = "IS_CLOSE_SHAKE";

    public static UserDataManager Instance { get; } = new UserDataManager();

    private UserDataManager()
    {
    }

    public string UserName
    {
        get { return PlayerPrefs.GetString(USER_NAME, string.Empty); }
        set { PlayerPrefs.SetString(USER_NAME, value); }
    }

    public int Coin
    {
        get { return PlayerPrefs.GetInt(COIN, 0); }
    }

    /// <summary>
    /// 增减金币，num为负时减少
    /// </summary>
    public void ChangeCoin(int num)
    {
        // Example: 50 coins with num -30 saves 20. There is no lower bound here, so callers check
        // the balance first, as ShopItem does.
        PlayerPrefs.SetInt(COIN, Coin + num);
    }

    /// <summary>
    /// 是否关闭声音，设置后刷新所有声源
    /// </summary>
    public bool IsCloseVoice
    {
        get { return PlayerPrefs.GetInt(IS_CLOSE_VOICE, 0) == 1; }
        set
        {
            PlayerPrefs.SetInt(IS_CLOSE_VOICE, value ? 1 : 0);
            // The refresh runs after saving because RefreshAudioSources reads IsCloseVoice back.
            AudioManager.Instance.RefreshAudioSources();
        }
    }

    /// <summary>
    /// 是否关闭震动
    /// </summary>
    public bool IsCloseShake
    {
        get { return PlayerPrefs.GetInt(IS_CLOSE_SHAKE, 0) == 1; }
        set { PlayerPrefs.SetInt(IS_CLOSE_SHAKE, value ? 1 : 0); }
    }
}
