/*
 * Builds the achievement list panel and its reward popup. Awake finds the child widgets and the
 * three data assets, and Start creates one AchieveUiItem row for each entry in the achievement
 * manager's current list. When a row's reward is claimed, the row calls back into GetRewardShow.
 * GetRewardShow fills the popup's icon and count, replays a ScaleAnim on the popup's container and
 * shows it, and the OK button hides it again. Closing pops the top UI and raises the main-effect
 * event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievePanel : MonoBehaviour
{
    private List<AchieveUiItem> curAchieveUiList = new List<AchieveUiItem>();
    private GameObject closeButton;
    private Text titleText;
    private Transform achieveUiRoot;
    /// <summary>
    /// Taken from AchievementManager in InitComponent; InitUi creates one row per entry, in list
    /// order.
    /// </summary>
    private List<AchievementData> achieveDataList;

    private GameObject getRewardPanel;
    private Transform getRewardContain;
    private Image getRewardIcon;
    private Image getRewardSkinIcon;
    private Image getRewardTrailIcon;
    private Text getRewardNumText;
    private GameObject getRewardOkButton;
    private Text getRewardOkText;

    private AllTypeObject allTypeObject;
    private TrailDataObject trailDataObject;
    private SkinDataObject skinDataObject;

    private void Awake()
    {
        InitComponent();
    }

    // Use this for initialization
    void Start()
    {
        InitUi();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void InitComponent()
    {
        closeButton = transform.Find("closeButton").gameObject;
        UIEventListener.Get(closeButton).onClick = CloseThis;
        titleText = transform.Find("title").GetComponent<Text>();
        titleText.text = "成就";

        achieveUiRoot = transform.Find("Scroll View/Viewport/Content");
        achieveDataList = AchievementManager.Instance.curAchieveDataList;

        getRewardPanel = transform.Find("towLevelPanel").gameObject;
        // The popup starts hidden: it is switched off again at the end of this method, and
        // GetRewardShow switches it on.
        getRewardPanel.SetActive(true);
        getRewardContain = getRewardPanel.transform.Find("Allcontain");
        getRewardIcon = getRewardContain.Find("canvas/rewardImage").GetComponent<Image>();
        getRewardSkinIcon = getRewardContain.Find("canvas/skinImage").GetComponent<Image>();
        getRewardTrailIcon = getRewardContain.Find("canvas/trailImage").GetComponent<Image>();
        getRewardNumText = getRewardContain.Find("canvas/rewardNum").GetComponent<Text>();

        getRewardOkButton = getRewardPanel.transform.Find("okButton").gameObject;
        UIEventListener.Get(getRewardOkButton).onClick = OnClickGetRewardOk;
        getRewardOkText = getRewardOkButton.transform.Find("Text").GetComponent<Text>();
        getRewardOkText.text = "确定";
        getRewardPanel.SetActive(false);

        // Each asset is fetched by name and cast with as, so a missing or mistyped asset leaves
        // the field null and only fails once GetRewardShow uses it.
        allTypeObject = ScriptObjectManager.Instance.GetScriptObjectByName("AllTypeObject") as AllTypeObject;
        trailDataObject = ScriptObjectManager.Instance.GetScriptObjectByName("TrailDataObject") as TrailDataObject;
        skinDataObject = ScriptObjectManager.Instance.GetScriptObjectByName("SkinDataObject") as SkinDataObject;
    }

    public void CloseThis(GameObject obj)
    {
        UIManager.Instance.PopUi();
        EventDispatcher.Instance.InvokeEvent(EventNameList.EV_SHOW_MAIN_EFFECT, null);
    }

    private void InitUi()
    {
        // Instantiate runs the row's Awake at once, but its Start waits until later, so
        // SetAchieveData here runs before the row's RefreshUI reads the data.
        foreach (var achieveData in achieveDataList)
        {
            // Loads the prefab from Resources again on every pass; Util logs an error and returns
            // null if the path is missing.
            GameObject obj = Util.GetObjectByPath("Prefabs/AchieveUiItem");
            AchieveUiItem uiItem = GameObject.Instantiate(obj, achieveUiRoot).GetComponent<AchieveUiItem>();
            uiItem.SetAchieveData(achieveData, this);
        }
    }

    public void GetRewardShow(AchievementData achieveData)
    {
        int rewardNum = achieveData.rewardNum;
        ObjectDatas objectData = allTypeObject.GetObjectDataById(achieveData.rewardId);
        // At most one of the three icons stays visible: item type 1 shows the coin icon, 5 the
        // skin icon and 4 the trail icon, and any other type hides all three.
        getRewardIcon.gameObject.SetActive(objectData.itemType == 1);
        getRewardSkinIcon.gameObject.SetActive(objectData.itemType == 5);
        getRewardTrailIcon.gameObject.SetActive(objectData.itemType == 4);
        switch (objectData.itemType)
        {
            case 1:
                // Coins use a fixed sprite from the common atlas, while trail and skin rewards
                // look up their own atlas and sprite names through the item id.
                getRewardIcon.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "rotaryCoin");
                break;
            case 4:
                var trailData = trailDataObject.GetTrailDataById(objectData.itemId);
                getRewardTrailIcon.sprite =
                    AtlasManager.Instance.GetSpriteByName(trailData.atlasName, trailData.spriteName);
                break;
            case 5:
                var skinData = skinDataObject.GetSkinDataById(objectData.itemId);
                getRewardSkinIcon.sprite =
                    AtlasManager.Instance.GetSpriteByName(skinData.atlasName, skinData.spriteName);
                break;
        }

        // The count label shows only for amounts above one, e.g. a reward of 50 coins shows "+
        // 50", while a single skin shows just the icon.
        getRewardNumText.gameObject.SetActive(achieveData.rewardNum > 1);
        getRewardNumText.text = "+ " + achieveData.rewardNum;

        // The component is added only the first time a reward is shown. StartChange(4f) restarts
        // the grow from zero at speed 4, so the container reaches full size in about a quarter of
        // a second.
        if (getRewardContain.GetComponent<ScaleAnim>() == null)
        {
            getRewardContain.gameObject.AddComponent<ScaleAnim>();
        }

        getRewardContain.GetComponent<ScaleAnim>().StartChange(4f);
        getRewardPanel.SetActive(true);
    }

    private void OnClickGetRewardOk(GameObject obj)
    {
        getRewardPanel.SetActive(false);
    }
}
