/// <summary>
/// 界面类型
/// </summary>
public enum UIType
{
    /// <summary>
    /// Order matters: each value indexes UIManager's prefab-name array.
    /// </summary>
    UI_MAIN,
    UI_SETTING,
    UI_SHOP,
    UI_GIFT_PACKAGE,
    UI_SIGN_PANEL,
    UI_ACHIEVEMENT,
    UI_GAME_OVER,
    UI_INTERSTITIAL_TIP,
    UI_NO_AD_TIP
}
