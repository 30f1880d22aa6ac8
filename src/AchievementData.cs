/*
 * Holds one achievement's goal and reward; AchievementManager fills these from JSON.
 */
using System;

/// <summary>
/// 一个成就：achieveType 1过关数，3提现数，4解锁皮肤数，6重玩次数，7转盘次数；达到needNum即完成
/// </summary>
[Serializable]
public class AchievementData
{
    public int id;
    public int achieveType;
    public int needNum;
    //奖励物品在AllTypeObject里的id
    public int rewardId;
    public int rewardNum;
    //是否神秘大礼
    public bool isBigReward;
}
