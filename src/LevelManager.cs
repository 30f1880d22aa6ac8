/*
 * Runs the level lifecycle. CreateLevel replaces any existing level with a fresh prefab instance,
 * FailLevel counts a failure and shows the game-over screen, and FinishLevel records the win for
 * achievements and resets that count. The failure count lives only in memory, so it restarts at
 * zero each run.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡管理：创建和销毁关卡，记录过关与失败
/// </summary>
public class LevelManager
{
    //失败多少次后算失败过多
    private const int FAIL_OVER_TIME = 3;

    private List<GameObject> levels = new List<GameObject>();

    //当前关卡的失败次数
    private int curLevelFailNum;

    public static LevelManager Instance { get; } = new LevelManager();

    private LevelManager()
    {
    }

    /// <summary>
    /// 销毁已有关卡，创建新关卡
    /// </summary>
    public void CreateLevel()
    {
        DestroyAllLevels();
        levels.Add(GameObject.Instantiate(Util.GetObjectByPath("Prefabs/Level")));
    }

    public void DestroyAllLevels()
    {
        foreach (GameObject level in levels)
        {
            GameObject.Destroy(level);
        }

        levels.Clear();
    }

    /// <summary>
    /// 本关失败：记一次失败，打开结束界面
    /// </summary>
    public void FailLevel()
    {
        curLevelFailNum++;
        UIManager.Instance.CreateUI(UIType.UI_GAME_OVER);
    }

    /// <summary>
    /// 本关是否已失败过多
    /// </summary>
    public bool IsFailOverTime()
    {
        // Example: with the limit of 3, the third failure since the last FinishLevel makes this
        // true.
        return curLevelFailNum >= FAIL_OVER_TIME;
    }

    /// <summary>
    /// 过关：记入成就的过关数，失败次数清零；showAd为真时打开插屏广告提示
    /// </summary>
    public void FinishLevel(bool showAd)
    {
        AchievementManager.Instance.CurFinishLevelNum++;
        curLevelFailNum = 0;
        if (showAd)
        {
            UIManager.Instance.CreateUI(UIType.UI_INTERSTITIAL_TIP);
        }
    }
}
