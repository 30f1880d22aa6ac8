using System;

/// <summary>
/// 商店里一个皮肤或特效的数据
/// </summary>
[Serializable]
public class ShopItemData
{
    public int id;
    public string atlasName;
    public string spriteName;
    //金币价格
    public int price;
    //是否看广告解锁，否则用金币购买
    public bool isAdUnlock;
    //是否一开始就解锁
    public bool isUnlock;
}
