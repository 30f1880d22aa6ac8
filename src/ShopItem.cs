/*
 * Drives one shop entry for a skin or trail. InitUi must run before any click, since RefreshUI and
 * the click handler read the data and panel it stores. A click does one of three things: it
 * selects an unlocked entry and redraws it along with the previous selection; it starts a rewarded
 * video for a locked ad entry, with the result coming back through ShowVideoCallBack; or it buys a
 * priced entry when coins suffice. Subclasses supply the data object, the panel's current entry
 * and the ad-unlock bookkeeping.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店里的一个条目，皮肤和特效共用：显示图片、价格或广告标记、使用状态；点击时使用、购买或看广告解锁
/// </summary>
public abstract class ShopItem : MonoBehaviour
{
    protected ShopPanel shopPanel;
    private ShopItemData data;
    private Image icon;
    private Text priceText;
    private GameObject adIcon;
    private Text useText;

    //条目所属的数据对象
    protected abstract ShopDataObject DataObject { get; }

    //商店里正在使用的条目
    protected abstract ShopItem CurItem { get; set; }

    /// <summary>
    /// 记下看广告解锁的条目
    /// </summary>
    protected abstract void GetItemByAd();

    private void Awake()
    {
        // The prefab needs children named icon, price, adIcon and useText, or these lookups throw.
        icon = transform.Find("icon").GetComponent<Image>();
        priceText = transform.Find("price").GetComponent<Text>();
        adIcon = transform.Find("adIcon").gameObject;
        useText = transform.Find("useText").GetComponent<Text>();
        UIEventListener.Get(gameObject).onClick = OnClickItem;
    }

    /// <summary>
    /// 以id命名条目并显示
    /// </summary>
    public void InitUi(ShopItemData data, ShopPanel shopPanel)
    {
        this.data = data;
        this.shopPanel = shopPanel;
        gameObject.name = data.id.ToString();
        if (DataObject.CurUseId == data.id)
        {
            CurItem = this;
        }

        RefreshUI();
    }

    public void RefreshUI()
    {
        bool isUnlock = DataObject.GetUnlockSta(data.id);
        icon.sprite = AtlasManager.Instance.GetSpriteByName(data.atlasName, data.spriteName);
        // Exactly one of price, ad marker and use label shows. An unlocked entry shows the use
        // label; a locked one shows the ad marker or the price, depending on isAdUnlock.
        priceText.gameObject.SetActive(!isUnlock && !data.isAdUnlock);
        priceText.text = data.price.ToString();
        adIcon.SetActive(!isUnlock && data.isAdUnlock);
        useText.gameObject.SetActive(isUnlock);
        useText.text = DataObject.CurUseId == data.id ? "使用中" : "使用";
    }

    /// <summary>
    /// 解锁此条目
    /// </summary>
    protected void GetThisItem()
    {
        DataObject.SetUnlockSta(data.id, true);
    }

    private void OnClickItem(GameObject obj)
    {
        if (DataObject.GetUnlockSta(data.id))
        {
            ShopItem lastItem = CurItem;
            DataObject.CurUseId = data.id;
            CurItem = this;
            if (lastItem != null)
            {
                lastItem.RefreshUI();
            }

            RefreshUI();
        }
        else if (data.isAdUnlock)
        {
            GetItemByAd();
            // The static callback is set before the SDK call so that the video result reaches this
            // entry.
            PlatformControl.sdkCallBack = ShowVideoCallBack;
            PlatformControl.Instance.SDKCallBack(ADTYPE.REWARD);
        }
        else if (UserDataManager.Instance.Coin >= data.price)
        {
            UserDataManager.Instance.ChangeCoin(-data.price);
            GetThisItem();
            shopPanel.RefreshCurMonney();
            RefreshUI();
        }
        else
        {
            // 金币不足时打开看广告领金币的面板
            shopPanel.panel.SetActive(true);
        }
    }

    private void ShowVideoCallBack(bool result)
    {
        if (result)
        {
            shopPanel.ShowVedioAdComplete();
        }
        else
        {
            UIManager.Instance.CreateUI(UIType.UI_NO_AD_TIP);
        }
    }
}
