/*
 * Shows a gift panel whose button plays a rewarded ad and, when the ad succeeds, grants
 * addDollarNum coins and starts a cooldown. The cooldown's end time is stored in PlayerPrefs
 * through the static NextAdTime property, which MainUi also reads. Awake finds and wires the child
 * objects, Start checks whether a cooldown is running, and Update redraws the remaining time each
 * frame until it runs out. After a grant the panel raises EV_REFRESH_GIFT_PACKAGE_TIME so
 * listeners can recompute, and closing pops the UI and raises EV_SHOW_MAIN_EFFECT.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 礼包界面
/// </summary>
public class GiftPackagePanel : MonoBehaviour
{
    /// <summary>
    /// 加钻石数量
    /// </summary>
    public int addDollarNum = 100;
    private Text title;
    private Text addDiamondNumText;
    private GameObject adButton;
    private Text adButtonText;
    private GameObject closeButton;
    //观看广告后减少的倒计时时间（以小时为单位）
    public float adRewardOffTime;
    //下次看广告的时间
    public const string NEXT_AD_GIFT_TIME = "NEXT_AD_GIFT_TIME";
    //是否倒计时
    private bool isTimingAd = false;
    //广告倒计时文字
    private Text giftTimeText;
    //下一次广告时间
    public static DateTime NextAdTime
    {
        get
        {
            // The empty default means no cooldown has ever been stored under this key.
            string dataStr = PlayerPrefs.GetString(NEXT_AD_GIFT_TIME, string.Empty);
            if (dataStr == string.Empty)
            {
                // MinValue lies before any current time, so the remaining time is negative and no
                // countdown runs.
                return DateTime.MinValue;
            }
            else
            {
                // Parses the string the setter wrote with DateTime.ToString; both use the current
                // culture's format.
                return Convert.ToDateTime(dataStr);
            }
        }

        set
        {
            PlayerPrefs.SetString(NEXT_AD_GIFT_TIME, value.ToString());
        }
    }

    private void Awake()
    {
        InitComponent();
    }

    void Start()
    {
        RefreshAdGiftTime();
    }

    void Update()
    {
        // Only while a cooldown is pending; once it expires this branch is skipped until something
        // calls RefreshAdGiftTime again.
        if(isTimingAd)
        {
            RefreshAdGiftTime();
            if (isTimingAd)
            {
                // Passes the remaining TimeSpan to TimeTools for display, so the text changes as
                // the clock approaches NextAdTime.
                giftTimeText.text = TimeTools.GetHourStrByTs(NextAdTime - DateTime.Now);
            }
        }
    }

    private void InitComponent()
    {
        title = this.transform.Find("title").GetComponent<Text>();
        title.text = "礼包";
        addDiamondNumText = transform.Find("diamondAddNum").GetComponent<Text>();
        // Set once in Awake, so this uses the addDollarNum value the component has at that moment.
        addDiamondNumText.text = "+" + addDollarNum.ToString();
        adButton = transform.Find("adButton").gameObject;
        adButtonText = adButton.transform.Find("Text").GetComponent<Text>();
        adButtonText.text = "领取";
        UIEventListener.Get(adButton).onClick = OnClickAdButton;
        closeButton = transform.Find("closeButton").gameObject;
        UIEventListener.Get(closeButton).onClick = CloseThis;
        giftTimeText = adButton.transform.Find("timingText").GetComponent<Text>();
    }

    public void RefreshAdGiftTime()
    {
        // A positive difference means the cooldown is still pending, e.g. NextAdTime 10:00 and now
        // 9:30 gives 1800 seconds, so timing is on; at 10:00:01 it is negative and timing stops.
        isTimingAd = (NextAdTime - DateTime.Now).TotalSeconds > 0;
        giftTimeText.gameObject.SetActive(isTimingAd);
    }

    /// <summary>
    /// 看广告领取点击
    /// </summary>
    /// <param name="objs"></param>
    public void OnClickAdButton(GameObject objs)
    {
        // The callback is a static field, so it is set just before the request; any later
        // assignment elsewhere replaces it.
        PlatformControl.sdkCallBack = ShowVideoCallBack;
        PlatformControl.Instance.SDKCallBack(ADTYPE.REWARD);
    }

    public void ShowVideoCallBack(bool result)
    {
        if (result)
        {
            ShowVedioAdComplete();
        }
    }

    /// <summary>
    /// 广告领取点击的回调
    /// </summary>
    public void ShowVedioAdComplete()
    {
        UserDataManager.Instance.ChangeCoin(addDollarNum);
        TalkingDataTools.Instance.TkGetVirtualMonney(addDollarNum, "看广告领；礼包");
        // The cooldown is measured from the moment of the grant, e.g. adRewardOffTime 4 with a
        // grant at 13:00 sets the next ad time to 17:00.
        NextAdTime = DateTime.Now.AddHours(adRewardOffTime);
        RefreshAdGiftTime();
        // MainUi listens for this event and refreshes its own gift countdown and animation.
        EventDispatcher.Instance.InvokeEvent(EventNameList.EV_REFRESH_GIFT_PACKAGE_TIME, null);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="obj"></param>
    public void CloseThis(GameObject obj)
    {
        UIManager.Instance.PopUi();
        EventDispatcher.Instance.InvokeEvent(EventNameList.EV_SHOW_MAIN_EFFECT, null);
    }

}
