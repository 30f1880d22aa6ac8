/*
 * Runs a shop with two tabs, skins and trails, each filled from a data list loaded by name through
 * ScriptObjectManager. Skin items are built in Start, while trail items are built only the first
 * time the trail tab opens, recorded by isInitTrailShop. Each item gets this panel, so it can
 * record the current selection and the item waiting for an ad unlock; ShowVedioAdComplete then
 * unlocks the waiting item of whichever tab is active. A separate sub-panel under "Panel" offers a
 * rewarded ad worth 100 coins and refreshes the coin label afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店界面
/// </summary>
public class ShopPanel : MonoBehaviour
{
    //皮肤界面
    public bool isSkinShop = true;
    //商店界面标题
    private Text shopTitle;
    //皮肤界面
    private GameObject skinShop;
    //特效界面
    private GameObject trailShop;

    //关闭界面
    private GameObject closeButton;
    //皮肤界面按钮
    private Image skinShopButton;
    //皮肤界面按钮图标
    private Text skinShopText;
    //特效界面按钮
    private Image trailShopButton;
    //特效界面图标
    private Text trailShopText;
    //皮肤界面内容
    private Transform skinRoot;
    //特效界面内容
    private Transform trailRoot;
    //当前皮肤item
    public SkinShopItem curSkinItem;
    //当前特效item
    public TrailShopItem curTrailItem;
    //当前皮肤item,看广告解锁用
    public SkinShopItem curAdSkinItem;
    //当前特效item,看广告解锁用
    public TrailShopItem curAdTrailItem;

    SkinDataObject skinDataObject;
    List<SkinData> skinDataList;
    TrailDataObject trailDataObject;
    List<TrailData> trailDataList;
    /// <summary>
    /// Guards against building the trail items twice, since switching tabs back and forth calls
    /// OnClickTrailShop again.
    /// </summary>
    public bool isInitTrailShop = false;

    private Text coinNum;
    public GameObject buttonShop;
    public GameObject closeBtn;
    public GameObject panel;
    private void Awake()
    {
        InitComponent();
    }

    // Use this for initialization
    void Start()
    {
        InitSkinShopData();
        RefreshCurMonney();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitComponent()
    {
        panel = transform.Find("Panel").gameObject;
        closeBtn = transform.Find("Panel/Panel/close").gameObject;
        UIEventListener.Get(closeBtn).onClick = OnClickCloseButton;
        buttonShop = transform.Find("Panel/Panel/Button").gameObject;
        UIEventListener.Get(buttonShop).onClick = OnClickShopButton;
        shopTitle = this.transform.Find("shopTitle").GetComponent<Text>();
        shopTitle.text = "商店";
        skinShop = this.transform.Find("SkinShop").gameObject;
        trailShop = this.transform.Find("TrailShop").gameObject;
        closeButton = this.transform.Find("closeButton").gameObject;
        UIEventListener.Get(closeButton).onClick = CloseThis;

        skinShopButton = this.transform.Find("skinButton").GetComponent<Image>();
        UIEventListener.Get(skinShopButton.gameObject).onClick = OnClickSkinShop;
        skinShopText = skinShopButton.transform.Find("Text").GetComponent<Text>();
        skinShopText.text = "皮肤";

        trailShopButton = this.transform.Find("effectButton").GetComponent<Image>();
        UIEventListener.Get(trailShopButton.gameObject).onClick = OnClickTrailShop;
        trailShopText = trailShopButton.transform.Find("Text").GetComponent<Text>();
        trailShopText.text = "特效";

        skinRoot = skinShop.transform.Find("Scroll View/Viewport/Content").transform;
        trailRoot = trailShop.transform.Find("Scroll View/Viewport/Content").transform;

        skinDataObject = ScriptObjectManager.Instance.GetScriptObjectByName("SkinDataObject") as SkinDataObject;
        // Both data lists are read once here; the Init methods later build one item per entry.
        skinDataList = skinDataObject.GetSkinDataList();
        trailDataObject = ScriptObjectManager.Instance.GetScriptObjectByName("TrailDataObject") as TrailDataObject;
        trailDataList = trailDataObject.GetTrailDataList();
        trailShop.SetActive(false);
        coinNum = this.transform.Find("Coin/Text").GetComponent<Text>();
    }

    public void InitSkinShopData()
    {
        foreach(SkinData skin in skinDataList)
        {
            // Loads the prefab inside the loop, once per skin entry.
            GameObject skinItemPrefab = Util.GetObjectByPath("Prefabs/skinShopItem");
            GameObject skinItem = GameObject.Instantiate(skinItemPrefab, skinRoot);
            SkinShopItem skinShopItem = skinItem.GetComponent<SkinShopItem>();
            // Hands over this panel so the item can call SetCurSkinItem or GetSkinByAd on it.
            skinShopItem.InitUi(skin, this);
        }
    }

    public void InitTrailShopData()
    {
        foreach (TrailData trail in trailDataList)
        {
            GameObject trailItemPrefab = Util.GetObjectByPath("Prefabs/trailShopItem");
            GameObject trailItem = GameObject.Instantiate(trailItemPrefab, trailRoot);
            TrailShopItem trailShopItem = trailItem.GetComponent<TrailShopItem>();
            trailShopItem.InitUi(trail, this);
        }
    }

    public void SetCurSkinItem(SkinShopItem skinItem)
    {
        this.curSkinItem = skinItem;
    }

    public void SetCurTrailItem(TrailShopItem trailItem)
    {
        this.curTrailItem = trailItem;
    }

    public SkinShopItem GetCurSkinItem()
    {
        return curSkinItem;
    }

    public TrailShopItem GetCurTrailItem()
    {
        return curTrailItem;
    }

    public void GetSkinByAd(SkinShopItem adSkinItem)
    {
        curAdSkinItem = adSkinItem;
    }

    public void GetTrailByAd(TrailShopItem adTrailItem)
    {
        curAdTrailItem = adTrailItem;
    }


    /// <summary>
    /// 皮肤内购按钮点击
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickSkinShop(GameObject obj)
    {
        // A click on the tab already shown does nothing, so sprites and state are not reset.
        if(isSkinShop)
        {
            return;
        }
        trailShop.SetActive(false);
        skinShop.SetActive(true);
        skinShopButton.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "shopSelect");
        trailShopButton.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "shopNoSelect");
        isSkinShop = true;

    }

    /// <summary>
    /// 特效内购按钮点击
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickTrailShop(GameObject obj)
    {
        if (!isSkinShop)
        {
            return;
        }
        trailShop.SetActive(true);
        skinShop.SetActive(false);
        // Built only on the first switch to this tab; later switches just show the existing items.
        if(!isInitTrailShop)
        {
            InitTrailShopData();
            isInitTrailShop = true;
        }
        skinShopButton.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "shopNoSelect");
        trailShopButton.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "shopSelect");
        isSkinShop = false;
    }

    /// <summary>
    /// 关闭当前界面
    /// </summary>
    /// <param name="objs"></param>
    private void CloseThis(GameObject objs)
    {
        UIManager.Instance.PopUi();
        EventDispatcher.Instance.InvokeEvent(EventNameList.EV_SHOW_MAIN_EFFECT, null);
    }

    /// <summary>
    /// 刷新钻石数量显示
    /// </summary>
    public void RefreshCurMonney()
    {
        coinNum.text = UserDataManager.Instance.Coin.ToString();
    }

    /// <summary>
    /// 播放广告完成
    /// </summary>
    public void ShowVedioAdComplete()
    {
        // The active tab decides which pending item is unlocked, e.g. with the skin tab active
        // only curAdSkinItem is used, even if a trail item is also set.
        if(isSkinShop)
        {
            if(curAdSkinItem != null)
            {
                curAdSkinItem.GetThisSkin();
                curAdSkinItem.RefreshUI();
            }
        }
        else
        {
            if (curAdTrailItem != null)
            {
                curAdTrailItem.GetThisTrail();
                curAdTrailItem.RefreshUI();
            }
        }
    }


    private void OnClickShopButton(GameObject obj)
    {
        // The static callback is set just before the request so the ad result reaches this panel.
        PlatformControl.sdkCallBack = ShowVedioCallBack;
        PlatformControl.Instance.SDKCallBack(ADTYPE.REWARD);
    }

    public void ShowVedioCallBack(bool result)
    {
        if(result)
        {
            // On success the ad sub-panel is hidden, 100 coins are added and the coin label is
            // redrawn.
            panel.SetActive(false);
            UserDataManager.Instance.ChangeCoin(100);
            RefreshCurMonney();
        }
    }

    private void OnClickCloseButton(GameObject obj)
    {
        // Hides only the ad sub-panel; the shop itself stays open.
        panel.SetActive(false);
    }

}
