/*
 * Draws and handles one row of the achievement list. Awake looks up the child widgets and the data
 * assets. The owning panel then passes in the achievement data and itself through SetAchieveData,
 * and Start calls RefreshUI to draw the row from the manager's finished and received flags.
 * Claiming a finished achievement grants the reward according to its item type and marks the
 * achievement received. The row then updates in place and asks the panel to show the reward popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchieveUiItem : MonoBehaviour
{
    private Image achieveIcon;
    private Text achieveDesc;
    private GameObject coinIcon;
    private GameObject skinIcon;
    private GameObject trailIcon;
    private Text rewardNumText;
    private GameObject button;
    private Text buttonText;
    private GameObject finishIcon;
    private Text progressText;

    /// <summary>
    /// Set by SetAchieveData; RefreshUI and the click handler both read it, so SetAchieveData must
    /// run before Start.
    /// </summary>
    private AchievementData curAchieveData;
    private GameObject weizhiRewardIcon;
    private AllTypeObject allTypeObject;
    private SkinDataObject skinDataObject;
    private TrailDataObject trailDataObject;
    /// <summary>
    /// The owning panel, used here only to show the reward popup after a claim.
    /// </summary>
    private AchievePanel achievePanel;

    private void Awake()
    {
        InitComponent();
    }

    // Use this for initialization
    void Start()
    {
        RefreshUI();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void InitComponent()
    {
        achieveIcon = transform.Find("achieveIcon").GetComponent<Image>();
        achieveDesc = transform.Find("achieveDesc").GetComponent<Text>();
        coinIcon = transform.Find("coinSprite").gameObject;
        skinIcon = transform.Find("skinRewardSprite").gameObject;
        trailIcon = transform.Find("trailRewardIcon").gameObject;
        rewardNumText = transform.Find("rewardNum").GetComponent<Text>();
        button = transform.Find("getButton").gameObject;
        buttonText = button.transform.Find("Text").GetComponent<Text>();
        finishIcon = transform.Find("haveReceive").gameObject;
        progressText = transform.Find("progressText").GetComponent<Text>();
        weizhiRewardIcon = transform.Find("weizhiRewardIcon").gameObject;

        allTypeObject = ScriptObjectManager.Instance.GetScriptObjectByName("AllTypeObject") as AllTypeObject;
        skinDataObject = ScriptObjectManager.Instance.GetScriptObjectByName("SkinDataObject") as SkinDataObject;
        trailDataObject = ScriptObjectManager.Instance.GetScriptObjectByName("TrailDataObject") as TrailDataObject;
    }

    public void SetAchieveData(AchievementData achieveData, AchievePanel achievePanel)
    {
        curAchieveData = achieveData;
        this.achievePanel = achievePanel;
    }

    public void RefreshUI()
    {
        // Finished and received are separate flags, so a row can be finished but not yet received;
        // that is the state in which the claim button gets its label and handler.
        bool isReceive = AchievementManager.Instance.IsAchieveReceive(curAchieveData.id);
        bool isFinish = AchievementManager.Instance.IsAchieveFinish(curAchieveData.id);
        ObjectDatas objectData = allTypeObject.GetObjectDataById(curAchieveData.rewardId);
        achieveDesc.text = LanguageManager.Instance.GetLanguageByKey("achieve_desc" + curAchieveData.id);

        // For a big reward, all three reward icons are hidden, the placeholder icon is shown, and
        // the count label shows a fixed text. Otherwise the matching icon shows, and the label
        // reads "+N" only when N is above one.
        coinIcon.SetActive(objectData.itemType == 1 && !curAchieveData.isBigReward);
        skinIcon.SetActive(objectData.itemType == 5 && !curAchieveData.isBigReward);
        trailIcon.SetActive(objectData.itemType == 4 && !curAchieveData.isBigReward);
        weizhiRewardIcon.SetActive(curAchieveData.isBigReward);
        rewardNumText.gameObject.SetActive(curAchieveData.rewardNum > 1 || curAchieveData.isBigReward);
        if (curAchieveData.isBigReward)
        {
            rewardNumText.text = "神秘大礼";
        }
        else
        {
            rewardNumText.text = "+" + curAchieveData.rewardNum;
        }

        // The button shows when the achievement is finished but unclaimed, and also for type 2
        // while unclaimed even if unfinished. In that second case this block sets neither the
        // label nor a click handler.
        if ((isFinish && !isReceive) || (curAchieveData.achieveType == 2 && !isReceive))
        {
            button.SetActive(true);
            if (isFinish)
            {
                buttonText.text = "领取";
                // The handler is assigned with =, so repeated refreshes replace it rather than
                // stack it.
                UIEventListener.Get(button).onClick = OnClickGetButton;
            }
        }
        else
        {
            button.SetActive(false);
        }

        // The received mark follows the received flag, and the progress text shows only while the
        // achievement is unfinished.
        finishIcon.SetActive(isReceive);
        progressText.gameObject.SetActive(!isFinish);
        progressText.text = GetProgressText();

        // Only trail (4) and skin (5) rewards need sprites looked up per item; the coin icon keeps
        // its prefab sprite, so type 1 falls to default.
        switch (objectData.itemType)
        {
            case 4:
                var trailData = trailDataObject.GetTrailDataById(objectData.itemId);
                trailIcon.GetComponent<Image>().sprite =
                    AtlasManager.Instance.GetSpriteByName(trailData.atlasName, trailData.spriteName);
                break;
            case 5:
                var skinData = skinDataObject.GetSkinDataById(objectData.itemId);
                skinIcon.GetComponent<Image>().sprite =
                    AtlasManager.Instance.GetSpriteByName(skinData.atlasName, skinData.spriteName);
                break;
            default:
                break;
        }

        // Picks the icon by achievement type: types 2 and 7 share one sprite, as do 4 and 5, and
        // any other type keeps the current sprite. SetNativeSize then resizes the image to
        // whichever sprite is set.
        switch (curAchieveData.achieveType)
        {
            case 1:
                achieveIcon.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "achieveLevel");
                break;
            case 2:
            case 7:
                achieveIcon.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "achieveRotary");
                break;
            case 3:
                achieveIcon.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "achieveCash");
                break;
            case 4:
            case 5:
                achieveIcon.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "achiveBall");
                break;
            case 6:
                achieveIcon.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "achieveStartAgain");
                break;
        }

        achieveIcon.SetNativeSize();
    }

    /// <summary>
    /// Builds "current/needed" from the counter that matches the achievement type, e.g. 12 finished
    /// levels toward 50 gives "12/50". Type 2 and unknown types return an empty string, and type 5
    /// returns a fixed text. The skin count comes from skinDataObject rather than the manager.
    /// </summary>
    private string GetProgressText()
    {
        string progressStr = string.Empty;
        switch (curAchieveData.achieveType)
        {
            case 1:
                progressStr = AchievementManager.Instance.CurFinishLevelNum + "/" + curAchieveData.needNum;
                break;
            case 2:
                break;
            case 7:
                progressStr = AchievementManager.Instance.TotalRotaryTime + "/" + curAchieveData.needNum;
                break;
            case 3:
                progressStr = AchievementManager.Instance.TotalGetCashNum + "/" + curAchieveData.needNum;
                break;
            case 4:
                progressStr = skinDataObject.GetUnlockSkinNum() + "/" + curAchieveData.needNum;
                break;
            case 5:
                progressStr = "未完成";
                break;
            case 6:
                progressStr = AchievementManager.Instance.StartAgainTime + "/" + curAchieveData.needNum;
                break;
            default:
                break;
        }

        return progressStr;
    }

    /// <summary>
    /// Grants the reward by item type: coins add rewardNum, while trails and skins are unlocked by
    /// item id. Any other type grants nothing and leaves the row as it was.
    /// </summary>
    private void OnClickGetButton(GameObject obj)
    {
        ObjectDatas objectData = allTypeObject.GetObjectDataById(curAchieveData.rewardId);
        bool isCanReceive = true;
        switch (objectData.itemType)
        {
            case 1:
                UserDataManager.Instance.ChangeCoin(curAchieveData.rewardNum);
                break;
            case 4:
                trailDataObject.SetTrailUnlockSta(objectData.itemId, true);
                break;
            case 5:
                skinDataObject.SetSkinUnlockSta(objectData.itemId, true);
                break;
            default:
                isCanReceive = false;
                break;
        }

        // After a grant, the row hides the button and shows the received mark directly instead of
        // calling RefreshUI. The manager then records the claim, the panel shows the popup, and
        // the claim is reported by achievement id through TalkingDataTools.
        if (isCanReceive)
        {
            button.SetActive(false);
            finishIcon.SetActive(true);
            AchievementManager.Instance.SetAchieveReceive(curAchieveData.id);
            achievePanel.GetRewardShow(curAchieveData);
            TalkingDataTools.Instance.TkEvent(TalkingDataTools.TK_GET_ACHIEVE_REWARD, curAchieveData.id.ToString());
        }
    }
}
