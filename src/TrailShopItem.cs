/// <summary>
/// 商店里的一个特效
/// </summary>
public class TrailShopItem : ShopItem
{
    protected override ShopDataObject DataObject
    {
        // Fetched on each access; ScriptObjectManager returns the one cached instance.
        get { return ScriptObjectManager.Instance.GetScriptObjectByName("TrailDataObject") as TrailDataObject; }
    }

    protected override ShopItem CurItem
    {
        get { return shopPanel.GetCurTrailItem(); }
        // The cast holds because ShopItem only ever assigns the entry itself, here a
        // TrailShopItem.
        set { shopPanel.SetCurTrailItem((TrailShopItem)value); }
    }

    protected override void GetItemByAd()
    {
        shopPanel.GetTrailByAd(this);
    }

    /// <summary>
    /// 获得此特效
    /// </summary>
    public void GetThisTrail()
    {
        GetThisItem();
    }
}
