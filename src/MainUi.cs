/*
 * Drives the main menu, where each button opens a panel through UIManager and hides the logo
 * particle effect; those panels raise EV_SHOW_MAIN_EFFECT when they close to show it again. The
 * gift button follows GiftPackagePanel.NextAdTime: during a cooldown it shows countdown text and a
 * still icon, otherwise the icon animates, and the gift panel's refresh event re-runs this check.
 * On start it asks for a user name if none is stored, opens the sign panel once while the
 * seven-day window from first login lasts, and requests a banner ad. Play creates a level, pops
 * all UI and destroys this object, whose OnDestroy removes both event listeners.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面
/// </summary>
public class MainUi : MonoBehaviour
{
    private Transform buttonsRoot;
    //分享按钮
    private GameObject shareButton;
    //设置按钮
    private GameObject settingButton;
    //签到按钮
    private GameObject signButton;
    //开始按钮
    private GameObject playButton;
    //评价按钮
    private GameObject evaluateButton;
    //商店按钮
    private GameObject shopButton;
    //礼包按钮
    private GameObject giftPackageButton;
    //礼包动画，可以推广
    private Animation giftAnim;
    //成就按钮
    private GameObject achieveButton;

    //广告倒计时文字
    private Text giftTimeText;

    //开始按钮文字
    private Text playText;
    //是否倒计时
    private bool isTimingAdGift = false;
    private GameObject inputNameImage;
    private Text inputTitleText;
    private InputField inputName;
    private GameObject okButton;
    private Text okText;

    private GameObject effect;
    private Text nameText;

    private void Awake()
    {
        InitComponent();
    }

    void Start()
    {
        // Registers the camera's AudioSource with AudioManager so its voice setting applies to the
        // menu sound.
        AudioManager.Instance.AddSource(Camera.main.GetComponent<AudioSource>());
        AudioManager.Instance.RefreshAudioSources();
        RefreshInputNameShow();
        // Passes null because the same method is also the handler for
        // EV_REFRESH_GIFT_PACKAGE_TIME, which supplies an object argument.
        RefreshAdGiftTime(null);
        CheckOpenSignPanel();
    }

    void Update()
    {
        // Counts down as the gift panel does: RefreshAdGiftTime can clear isTimingAdGift once the
        // cooldown passes, so the flag is tested again before the text is written.
        if (isTimingAdGift)
        {
            RefreshAdGiftTime(null);
            if (isTimingAdGift)
            {
                giftTimeText.text = TimeTools.GetHourStrByTs(GiftPackagePanel.NextAdTime - DateTime.Now);
            }
        }
    }

    private void InitComponent()
    {
        // All buttons below are looked up relative to this child, so the scene must keep the
        // AllContain/Buttons hierarchy.
        buttonsRoot = gameObject.transform.Find("AllContain/Buttons");

        settingButton = buttonsRoot.Find("settingButton").gameObject;
        UIEventListener.Get(settingButton).onClick = OnClickSettingButton;
        signButton = buttonsRoot.Find("signButton").gameObject;
        UIEventListener.Get(signButton).onClick = OnClickSignButton;
        playButton = buttonsRoot.Find("playButton").gameObject;
        UIEventListener.Get(playButton).onClick = ClickPlayButton;
        playText = playButton.transform.Find("playText").GetComponent<Text>();
        evaluateButton = buttonsRoot.Find("evaluateButton").gameObject;
        UIEventListener.Get(evaluateButton).onClick = OnClickEvaluateButton;
        // The evaluate button is wired but kept hidden.
        evaluateButton.SetActive(false);
        shopButton = buttonsRoot.Find("shopButton").gameObject;
        UIEventListener.Get(shopButton).onClick = OnClickShopButton;
        achieveButton = buttonsRoot.transform.Find("achieveButton").gameObject;
        UIEventListener.Get(achieveButton).onClick = OnClickAchieve;
        giftPackageButton = buttonsRoot.Find("giftPackageButton").gameObject;
        UIEventListener.Get(giftPackageButton).onClick = OnClickGiftButton;
        giftAnim = giftPackageButton.transform.Find("Image").GetComponent<Animation>();
        giftTimeText = giftPackageButton.transform.Find("Text").GetComponent<Text>();



        inputNameImage = transform.Find("AllContain/inputNameImage").gameObject;
        // The name box is shown while its children are looked up and hidden again further down;
        // RefreshInputNameShow in Start decides whether it finally appears.
        inputNameImage.SetActive(true);
        inputName = inputNameImage.transform.Find("InputField").GetComponent<InputField>();
        okButton = inputNameImage.transform.Find("okButton").gameObject;
        UIEventListener.Get(okButton).onClick = OnClickOkButton;
        okText = okButton.transform.Find("Text").GetComponent<Text>();

        effect = transform.Find("AllContain/logo/Particle System").gameObject;
        // Lets the closing panels show the logo effect again; it is removed in OnDestroy.
        EventDispatcher.Instance.AddEventListener(EventNameList.EV_SHOW_MAIN_EFFECT, ShowEffect);

        nameText = transform.Find("AllContain/Name").GetComponent<Text>();
        nameText.gameObject.SetActive(false);

        // Registered here and removed in OnDestroy, so a destroyed menu receives no refresh
        // events.
        EventDispatcher.Instance.AddEventListener(EventNameList.EV_REFRESH_GIFT_PACKAGE_TIME, RefreshAdGiftTime);

        inputTitleText = inputNameImage.transform.Find("Text").GetComponent<Text>();
        inputNameImage.SetActive(false);


        inputTitleText.text = "开始游戏";
        playText.text = "开始";
        okText.text = "确定";


        // Requests a banner with the no-op callback, replacing whatever static callback was set
        // before.
        PlatformControl.sdkCallBack = PlatformControl.Instance.nullCallBack;
        PlatformControl.Instance.SDKCallBack(ADTYPE.BANNER);
    }

    private void OnClickSettingButton(GameObject obj)
    {
        effect.SetActive(false);
        UIManager.Instance.CreateUI(UIType.UI_SETTING);
    }


    public void ClickPlayButton(GameObject obj)
    {
        // The level is created first, then every UI is popped and this menu is destroyed, which
        // triggers OnDestroy and removes its listeners.
        LevelManager.Instance.CreateLevel();
        UIManager.Instance.PopAll();
        Destroy(this.gameObject);
    }

    private void OnClickEvaluateButton(GameObject obj)
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenledor.cashballwinner");
    }

    private void OnClickShopButton(GameObject obj)
    {
        effect.SetActive(false);
        UIManager.Instance.CreateUI(UIType.UI_SHOP);
    }

    private void OnClickGiftButton(GameObject obj)
    {
        effect.SetActive(false);
        UIManager.Instance.CreateUI(UIType.UI_GIFT_PACKAGE);
    }

    
    
    private void OnClickSignButton(GameObject obj)
    {
        effect.SetActive(false);
        UIManager.Instance.CreateUI(UIType.UI_SIGN_PANEL);
    }

    public void RefreshAdGiftTime(System.Object obj)
    {
        // Same rule as the gift panel: any positive remaining time means the cooldown is still
        // pending.
        isTimingAdGift = (GiftPackagePanel.NextAdTime - DateTime.Now).TotalSeconds > 0;
        giftTimeText.gameObject.SetActive(isTimingAdGift);
        if (isTimingAdGift)
        {
            // Stops the attention animation and sets the icon back to normal size so it does not
            // stay at a scaled frame.
            giftAnim.Stop();
            giftAnim.transform.localScale = Vector3.one;
        }
        else
        {
            giftAnim.Play();
        }
    }

    public void RefreshInputNameShow()
    {
        // A null or empty stored name counts as no name, which shows the input box and hides the
        // logo effect.
        bool notExistName = string.IsNullOrEmpty(UserDataManager.Instance.UserName);
        effect.SetActive(!notExistName);
        inputNameImage.SetActive(notExistName);
    }

    public void OnClickOkButton(GameObject obj)
    {
        string name = inputName.text;
        // An empty entry leaves the box open and stores nothing.
        if (!string.IsNullOrEmpty(name))
        {
            UserDataManager.Instance.UserName = name;
            inputNameImage.SetActive(false);
            effect.SetActive(true);
        }

        // Runs whether or not a name was saved, so the label shows "ID:" plus whatever name is
        // stored.
        RefreshName();
    }

    public void ShowEffect(System.Object obj)
    {
        effect.SetActive(true);
    }

    private void OnDestroy()
    {
        EventDispatcher.Instance.RemoveEventListener(EventNameList.EV_SHOW_MAIN_EFFECT, ShowEffect);
        EventDispatcher.Instance.RemoveEventListener(EventNameList.EV_REFRESH_GIFT_PACKAGE_TIME, RefreshAdGiftTime);
    }

    private void RefreshName()
    {
        nameText.text = "ID:" + UserDataManager.Instance.UserName;
    }

    private void CheckOpenSignPanel()
    {
        // HaveOpenSign lives on UIManager, so a newly created menu does not reopen the sign panel
        // while that flag stays set.
        if(!UIManager.Instance.HaveOpenSign && !CheckSevenDayFromFirst())
        {
            UIManager.Instance.CreateUI(UIType.UI_SIGN_PANEL);
            UIManager.Instance.HaveOpenSign = true;
        }
    }


    /// <summary>
    /// 查看第一次是否已超过7天了
    /// </summary>
    /// <returns></returns>
    private bool CheckSevenDayFromFirst()
    {
        DateTime firstLoginDayTime = UIManager.Instance.GetFirstLoginDayTime();
        DateTime sevenDayData = firstLoginDayTime.AddDays(7);
        DateTime nowData = DateTime.Now;

        // The window closes only after the seventh day has fully passed, e.g. first login day 1 at
        // 10:00 gives day 8 at 10:00; on day 8 at 15:00 the time is past but it is the same day,
        // so this returns false, and from day 9 it returns true.
        if ((sevenDayData - nowData).TotalSeconds < 0 && !TimeTools.IsSameDay(sevenDayData,nowData))
        {
            return true;
        }
        return false;
    }

    public void OnClickAchieve(GameObject obj)
    {
        effect.SetActive(false);
        UIManager.Instance.CreateUI(UIType.UI_ACHIEVEMENT);
    }
}
