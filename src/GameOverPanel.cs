/*
 * Sets up the game-over screen. Awake finds the buttons under the panel and binds each to a
 * handler. Home clears all levels and UI and opens the main UI. Again builds a new level, clears
 * the UI stack and adds one to the restart counter used by achievements, and Shop opens the shop
 * on top. ShowVedioComplete finishes the current level with false, builds the next one and clears
 * the UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverPanel : MonoBehaviour
{
    #region 组件

    private GameObject homeButton;
    private GameObject skipButton;
    private Text skipButtonText;
    private GameObject evaluateButton;
    private GameObject againButton;
    private GameObject shopButton;

    #endregion

    private void Awake()
    {
        InitComponent();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void InitComponent()
    {
        homeButton = transform.Find("homeButton").gameObject;
        UIEventListener.Get(homeButton).onClick = OnClickHomeButton;
        skipButton = transform.Find("Contains/skipButton").gameObject;
        UIEventListener.Get(skipButton).onClick = OnClickJumpLevel;
        skipButtonText = skipButton.transform.Find("Text").GetComponent<Text>();
        skipButtonText.text = "跳过";
        // The skip button's visibility is first set from the level manager and then switched off
        // on the next line, so it starts hidden.
        skipButton.SetActive(LevelManager.Instance.IsFailOverTime());
        skipButton.SetActive(false);
        evaluateButton = transform.Find("Contains/evaluateButton").gameObject;
        UIEventListener.Get(evaluateButton).onClick = OnClickEvaluate;
        // The rate button also starts hidden; OnClickEvaluate opens a fixed external address in
        // the system browser.
        evaluateButton.SetActive(false);
        againButton = transform.Find("Contains/againButton").gameObject;
        UIEventListener.Get(againButton).onClick = OnClickResetButton;
        shopButton = transform.Find("Contains/shopButton").gameObject;
        UIEventListener.Get(shopButton).onClick = OnClickShopButton;
    }

    private void OnClickHomeButton(GameObject obj)
    {
        LevelManager.Instance.DestroyAllLevels();
        UIManager.Instance.PopAll();
        UIManager.Instance.CreateUI(UIType.UI_MAIN);
    }

    public void OnClickResetButton(GameObject obj)
    {
        LevelManager.Instance.CreateLevel();
        UIManager.Instance.PopAll();
        // AchieveUiItem shows StartAgainTime as the progress of type 6 achievements, so each press
        // of Again adds one toward them.
        AchievementManager.Instance.StartAgainTime++;
    }

    public void OnClickShopButton(GameObject obj)
    {
        UIManager.Instance.CreateUI(UIType.UI_SHOP);
    }

    public void OnClickJumpLevel(GameObject obj)
    {
    }

    public void ShowVedioComplete()
    {
        skipButton.SetActive(false);
        // Closes the current level with false before CreateLevel builds the next one; PopAll then
        // clears the UI stack.
        LevelManager.Instance.FinishLevel(false);
        LevelManager.Instance.CreateLevel();
        UIManager.Instance.PopAll();
    }

    public void OnClickEvaluate(GameObject obj)
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenledor.cashballwinner");
    }
}
