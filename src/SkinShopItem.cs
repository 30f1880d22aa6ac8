/// <summary>
/// 商店里的一个皮肤
/// </summary>
public class SkinShopItem : ShopItem
{
    /// <summary>
    /// Fetched on each access; ScriptObjectManager returns the one cached instance.
    /// </summary>
    protected override ShopDataObject DataObject
    {
        get { return ScriptObjectManager.Instance.GetScriptObjectByName("SkinDataObject") as SkinDataObject; }
    }

    protected override ShopItem CurItem
    {
        get { return shopPanel.GetCurSkinItem(); }
        // The cast holds because ShopItem only ever assigns the entry itself.
        set { shopPanel.SetCurSkinItem((SkinShopItem)value); }
    }

    protected override void GetItemByAd()
    {
        shopPanel.GetSkinByAd(this);
    }

    /// <summary>
    /// 获得此皮肤
    /// </summary>
    public void GetThisSkin()
    {
        GetThisItem();
    }
}
