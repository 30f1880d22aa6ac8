/*
 * Shows and claims one sign-in day. Awake caches the child widgets and the three data objects, and
 * RefreshUi and the claim button depend on it having run. RefreshUi resolves the reward through
 * AllTypeObject to a coin, trail or skin icon. It shows the claim button only on the current day
 * and only while that day is unclaimed. Claiming grants the reward, saves a per-day claimed flag,
 * reports it to analytics and redraws.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 签到面板上的一天：显示天数、奖励和是否已领取，只有今天未领取时可以领取
/// </summary>
public class SignUiItem : MonoBehaviour
{
    //已领取的签到天，后接天数
    private const string SIGN_RECEIVE = "SIGN_RECEIVE_";

    private Text dayText;
    private Image rewardIcon;
    private Text rewardNumText;
    private GameObject haveReceive;
    private GameObject getButton;

    private SignRewardData rewardData;
    private AllTypeObject allTypeObject;
    private SkinDataObject skinDataObject;
    private TrailDataObject trailDataObject;

    private void Awake()
    {
        dayText = transform.Find("day").GetComponent<Text>();
        rewardIcon = transform.Find("icon").GetComponent<Image>();
        rewardNumText = transform.Find("rewardNum").GetComponent<Text>();
        haveReceive = transform.Find("haveReceive").gameObject;
        getButton = transform.Find("getButton").gameObject;
        UIEventListener.Get(getButton).onClick = OnClickGetButton;

        allTypeObject = ScriptObjectManager.Instance.GetScriptObjectByName("AllTypeObject") as AllTypeObject;
        skinDataObject = ScriptObjectManager.Instance.GetScriptObjectByName("SkinDataObject") as SkinDataObject;
        trailDataObject = ScriptObjectManager.Instance.GetScriptObjectByName("TrailDataObject") as TrailDataObject;
    }

    public void RefreshUi(SignRewardData data)
    {
        rewardData = data;
        ObjectDatas objectData = allTypeObject.GetObjectDataById(data.rewardId);
        // Claimed flags are keyed by day number and persist across runs in PlayerPrefs.
        bool isReceive = PlayerPrefs.GetInt(SIGN_RECEIVE + data.day, 0) == 1;
        // 今天是从第一次登录那天算起的第几天
        int today = (DateTime.Now.Date - UIManager.Instance.GetFirstLoginDayTime().Date).Days + 1;

        dayText.text = "第" + data.day + "天";
        // Item types other than 1, 4 and 5 leave the icon showing its previous sprite.
        switch (objectData.itemType)
        {
            case 1:
                rewardIcon.sprite = AtlasManager.Instance.GetSpriteByName("UICommon", "rotaryCoin");
                break;
            case 4:
                // itemId is the trail's own id, not the AllTypeObject id.
                var trailData = trailDataObject.GetTrailDataById(objectData.itemId);
                rewardIcon.sprite = AtlasManager.Instance.GetSpriteByName(trailData.atlasName, trailData.spriteName);
                break;
            case 5:
                var skinData = skinDataObject.GetSkinDataById(objectData.itemId);
                rewardIcon.sprite = AtlasManager.Instance.GetSpriteByName(skinData.atlasName, skinData.spriteName);
                break;
        }

        rewardNumText.text = "+" + data.rewardNum;
        haveReceive.SetActive(isReceive);
        // Example: if the first login was yesterday, today is 2, so only the day-2 entry can show
        // its button. Days not yet reached or already passed never can.
        getButton.SetActive(!isReceive && data.day == today);
    }

    /// <summary>
    /// 领取今天的奖励，记为已领取
    /// </summary>
    private void OnClickGetButton(GameObject obj)
    {
        ObjectDatas objectData = allTypeObject.GetObjectDataById(rewardData.rewardId);
        switch (objectData.itemType)
        {
            case 1:
                UserDataManager.Instance.ChangeCoin(rewardData.rewardNum);
                break;
            case 4:
                trailDataObject.SetTrailUnlockSta(objectData.itemId, true);
                break;
            case 5:
                skinDataObject.SetSkinUnlockSta(objectData.itemId, true);
                break;
        }

        // The flag is saved after the grant, and the RefreshUi call below then hides the button,
        // so the same day cannot be claimed again from this screen.
        PlayerPrefs.SetInt(SIGN_RECEIVE + rewardData.day, 1);
        TalkingDataTools.Instance.TkEvent(TalkingDataTools.TK_GET_SIGN_REWARD, rewardData.day.ToString());
        RefreshUi(rewardData);
    }
}
