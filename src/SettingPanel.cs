/*
 * Offers voice and vibration switches whose state is stored in UserDataManager's IsCloseVoice and
 * IsCloseShake flags. Each switch is a pair of buttons, open and close, and only the one that
 * matches the stored flag is active. Both buttons of a pair share one handler, which tells them
 * apart by GameObject name and then flips the flag and swaps which button is active. Closing
 * raises EV_SHOW_MAIN_EFFECT and pops the panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 设置面板
/// </summary>
public class SettingPanel : MonoBehaviour {

    private Text titleText;
    private Text voiceText;
    private Text vibrateText;


    private GameObject openVoiceButton;
    private GameObject closeVoiceButton;
    private GameObject openVibrateButton;
    private GameObject closeVibrateButton;

    private GameObject closeButton;

    private Transform allContain;
    private void Awake()
    {
        InitComponent();
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 初始化组件
    /// </summary>
    public void InitComponent()
    {
        titleText = this.transform.Find("title").GetComponent<Text>();
        allContain = transform.Find("AllContain");
        voiceText = allContain.transform.Find("Voice/Text").GetComponent<Text>();
        vibrateText = allContain.transform.Find("Vibrate/Text").GetComponent<Text>();

        openVoiceButton = allContain.transform.Find("Voice/openVoice").gameObject;
        // The open button shows while voice is on, so clicking it is the action that turns voice
        // off.
        openVoiceButton.SetActive(!UserDataManager.Instance.IsCloseVoice);
        UIEventListener.Get(openVoiceButton).onClick = OnClickVoiceButton;
        closeVoiceButton = allContain.transform.Find("Voice/closeVoice").gameObject;
        // Always the opposite of the open button, so exactly one of the pair is visible.
        closeVoiceButton.SetActive(UserDataManager.Instance.IsCloseVoice);
        UIEventListener.Get(closeVoiceButton).onClick = OnClickVoiceButton;
        openVibrateButton = allContain.transform.Find("Vibrate/openVibrate").gameObject;
        openVibrateButton.SetActive(!UserDataManager.Instance.IsCloseShake);
        UIEventListener.Get(openVibrateButton).onClick = OnClickVibrate;
        closeVibrateButton = allContain.transform.Find("Vibrate/closeVibrate").gameObject;
        closeVibrateButton.SetActive(UserDataManager.Instance.IsCloseShake);
        UIEventListener.Get(closeVibrateButton).onClick = OnClickVibrate;

        closeButton = this.transform.Find("closeButton").gameObject;
        UIEventListener.Get(closeButton).onClick = CloseThis;
    }

    public void OnClickVoiceButton(GameObject obj)
    {
        // The name must match the scene object found at Voice/openVoice; any other name, including
        // the close button's, takes the branch that turns voice back on.
        if(obj.name == "openVoice")
        {
            UserDataManager.Instance.IsCloseVoice = true;
            openVoiceButton.SetActive(false);
            closeVoiceButton.SetActive(true);
        }
        else
        {
            UserDataManager.Instance.IsCloseVoice = false;
            openVoiceButton.SetActive(true);
            closeVoiceButton.SetActive(false);
        }
    }

    private void OnClickVibrate(GameObject obj)
    {
        // Same pattern as voice: the object found at Vibrate/openVibrate turns vibration off, and
        // any other name turns it back on.
        if(obj.name == "openVibrate")
        {
            UserDataManager.Instance.IsCloseShake = true;
            openVibrateButton.SetActive(false);
            closeVibrateButton.SetActive(true);
        }
        else
        {
            UserDataManager.Instance.IsCloseShake = false;
            openVibrateButton.SetActive(true);
            closeVibrateButton.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭当前界面
    /// </summary>
    /// <param name="obj"></param>
    public void CloseThis(GameObject obj)
    {
        // Tells MainUi to show its logo effect again, which it hid when opening this panel.
        EventDispatcher.Instance.InvokeEvent(EventNameList.EV_SHOW_MAIN_EFFECT, null);
        UIManager.Instance.PopUi();
    }
}
