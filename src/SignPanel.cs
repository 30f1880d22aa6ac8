/*
 * Fills the sign panel with reward data loaded by name through ScriptObjectManager, one entry per
 * child item named rewardItem1, rewardItem2 and so on. Awake loads the data and wires the close
 * button, Start fills the items, and closing pops the panel and raises EV_SHOW_MAIN_EFFECT.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 签到面板
/// </summary>
public class SignPanel : MonoBehaviour
{

    private AllTypeObject allObjectData;
    private SignRewardObject signRewardObject;
    private List<SignRewardData> signRewardDataList;


    private GameObject rewardUIRoot;
    private GameObject closeButton;
    private Text titleText;

    private void Awake()
    {
        InitComponent();
    }
    void Start()
    {
        InitRewardUi();
    }

    private void InitComponent()
    {
        allObjectData = ScriptObjectManager.Instance.GetScriptObjectByName("AllTypeObject") as AllTypeObject;
        signRewardObject = ScriptObjectManager.Instance.GetScriptObjectByName("SignRewardObject") as SignRewardObject;
        // Read once in Awake; InitRewardUi in Start uses this list order to match the child items.
        signRewardDataList = signRewardObject.GetRewardDataList();
        rewardUIRoot = transform.Find("Bg/rewardRoot").gameObject;
        closeButton = transform.Find("Bg/closeButton").gameObject;
        UIEventListener.Get(closeButton).onClick = CloseThis;
        titleText = transform.Find("Bg/title").GetComponent<Text>();
        titleText.text = "签到";



    }



    private void InitRewardUi()
    {
        for (int i = 0; i < signRewardDataList.Count; i++)
        {
            // Index i maps to child rewardItem(i+1), e.g. i 0 gives rewardItem1, so the scene
            // needs one such child for each list entry.
            SignUiItem signRewardItem = rewardUIRoot.transform.Find("rewardItem" + (i+1)).GetComponent<SignUiItem>();
            signRewardItem.RefreshUi(signRewardDataList[i]);
        }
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
