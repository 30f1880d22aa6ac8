/*
 * Opens screens by instantiating the prefab named for each UIType and keeps them on a list used as
 * a stack. PopUi closes the newest screen and PopAll closes all of them in reverse order. It also
 * keeps the first-login time in PlayerPrefs, which is used to count sign-in days.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理：按类型创建界面，打开的界面放在栈里
/// </summary>
public class UIManager
{
    //第一次登录的时间
    public const string FIRST_LOGIN_DAY_TIME = "FIRST_LOGIN_DAY_TIME";

    //各类型界面的预制体名，顺序与UIType相同
    private static readonly string[] uiPrefabNames =
    {
        "MainUi", "SettingPanel", "ShopPanel", "GiftPackagePanel", "SignPanel", "AchievePanel",
        "GameOverPanel", "InterstitialTipPanel", "NoAdTipPanel"
    };

    private List<GameObject> uiStack = new List<GameObject>();

    //本次运行是否已自动打开过签到
    public bool HaveOpenSign;

    public static UIManager Instance { get; } = new UIManager();

    private UIManager()
    {
    }

    /// <summary>
    /// 创建界面并压栈
    /// </summary>
    public void CreateUI(UIType type)
    {
        // The enum value indexes the name array; for example, UI_SHOP (2) loads Prefabs/ShopPanel.
        uiStack.Add(GameObject.Instantiate(Util.GetObjectByPath("Prefabs/" + uiPrefabNames[(int)type])));
    }

    /// <summary>
    /// 关闭最上面的界面
    /// </summary>
    public void PopUi()
    {
        if (uiStack.Count > 0)
        {
            GameObject.Destroy(uiStack[uiStack.Count - 1]);
            uiStack.RemoveAt(uiStack.Count - 1);
        }
    }

    /// <summary>
    /// 关闭所有界面
    /// </summary>
    public void PopAll()
    {
        while (uiStack.Count > 0)
        {
            PopUi();
        }
    }

    /// <summary>
    /// 第一次登录的时间，第一次调用时记下
    /// </summary>
    public DateTime GetFirstLoginDayTime()
    {
        string dataStr = PlayerPrefs.GetString(FIRST_LOGIN_DAY_TIME, string.Empty);
        if (dataStr == string.Empty)
        {
            // The first call saves the current time as culture-formatted text, which
            // Convert.ToDateTime parses back with the current culture.
            dataStr = DateTime.Now.ToString();
            PlayerPrefs.SetString(FIRST_LOGIN_DAY_TIME, dataStr);
        }

        return Convert.ToDateTime(dataStr);
    }
}
