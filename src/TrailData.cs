using System;

/// <summary>
/// 特效数据
/// </summary>
[Serializable]
public class TrailData : ShopItemData
{
}
