using System;

/// <summary>
/// 一个奖励物品：itemType 1金币，4特效，5皮肤；itemId为特效或皮肤的id
/// </summary>
[Serializable]
public class ObjectDatas
{
    public int id;
    public int itemType;
    public int itemId;
}
