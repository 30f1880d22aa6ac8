using System;

/// <summary>
/// 皮肤数据
/// </summary>
[Serializable]
public class SkinData : ShopItemData
{
}
