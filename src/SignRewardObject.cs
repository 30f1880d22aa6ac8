/*
 * Holds the list of daily sign-in rewards loaded from JSON.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 七天签到的奖励
/// </summary>
public class SignRewardObject : ScriptableObject
{
    public List<SignRewardData> signRewardDataList;

    public List<SignRewardData> GetRewardDataList()
    {
        return signRewardDataList;
    }
}
