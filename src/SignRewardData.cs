/*
 * One day's sign-in reward, read from JSON.
 */
using System;

/// <summary>
/// 一天的签到奖励：rewardId为AllTypeObject里的物品id
/// </summary>
[Serializable]
public class SignRewardData
{
    public int day;
    public int rewardId;
    public int rewardNum;
}
