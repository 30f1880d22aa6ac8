/*
 * Tracks achievement progress. The achievement list is loaded from a JSON resource into
 * curAchieveDataList when the singleton is built, while the progress counters and claimed flags
 * live in PlayerPrefs. IsAchieveFinish maps an achievement's type to its counter and compares that
 * counter with the goal. Other classes raise the counters, as LevelManager does for finished
 * levels.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 成就管理：成就列表来自Resources/ScriptObjects/AchievementData.json，进度和领取状态存于PlayerPrefs
/// </summary>
public class AchievementManager
{
    private const string CUR_FINISH_LEVEL_NUM = "CUR_FINISH_LEVEL_NUM";
    private const string START_AGAIN_TIME = "START_AGAIN_TIME";
    private const string TOTAL_ROTARY_TIME = "TOTAL_ROTARY_TIME";
    private const string TOTAL_GET_CASH_NUM = "TOTAL_GET_CASH_NUM";
    //已领取的成就，后接成就id
    private const string ACHIEVE_RECEIVE = "ACHIEVE_RECEIVE_";

    public List<AchievementData> curAchieveDataList;

    public static AchievementManager Instance { get; } = new AchievementManager();

    private AchievementManager()
    {
        // FromJsonOverwrite fills fields by name, so the JSON's list key must be
        // curAchieveDataList.
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("ScriptObjects/AchievementData").text, this);
    }

    //已过关数
    public int CurFinishLevelNum
    {
        get { return PlayerPrefs.GetInt(CUR_FINISH_LEVEL_NUM, 0); }
        set { PlayerPrefs.SetInt(CUR_FINISH_LEVEL_NUM, value); }
    }

    //重玩次数
    public int StartAgainTime
    {
        get { return PlayerPrefs.GetInt(START_AGAIN_TIME, 0); }
        set { PlayerPrefs.SetInt(START_AGAIN_TIME, value); }
    }

    //转盘次数
    public int TotalRotaryTime
    {
        get { return PlayerPrefs.GetInt(TOTAL_ROTARY_TIME, 0); }
    }

    //提现数
    public int TotalGetCashNum
    {
        get { return PlayerPrefs.GetInt(TOTAL_GET_CASH_NUM, 0); }
    }

    /// <summary>
    /// 成就类型的计数是否已达到needNum；其他类型不算完成
    /// </summary>
    public bool IsAchieveFinish(int id)
    {
        // The id must be in the list; otherwise Find gives null.
        AchievementData achieveData = curAchieveDataList.Find(data => data.id == id);
        int curNum;
        switch (achieveData.achieveType)
        {
            case 1:
                curNum = CurFinishLevelNum;
                break;
            case 3:
                curNum = TotalGetCashNum;
                break;
            case 4:
                // Unlocked skins are counted live from the skin data, not from a saved counter.
                curNum = (ScriptObjectManager.Instance.GetScriptObjectByName("SkinDataObject") as SkinDataObject).GetUnlockSkinNum();
                break;
            case 6:
                curNum = StartAgainTime;
                break;
            case 7:
                curNum = TotalRotaryTime;
                break;
            default:
                return false;
        }

        // Example: a needNum of 10 is met at exactly 10 finished levels.
        return curNum >= achieveData.needNum;
    }

    public bool IsAchieveReceive(int id)
    {
        // With no key saved yet, the default 0 reads as not claimed.
        return PlayerPrefs.GetInt(ACHIEVE_RECEIVE + id, 0) == 1;
    }

    public void SetAchieveReceive(int id)
    {
        PlayerPrefs.SetInt(ACHIEVE_RECEIVE + id, 1);
    }
}
