/*
 * Opens the main screen when the first scene starts.
 */
using UnityEngine;

/// <summary>
/// 第一个场景的启动对象：打开主界面
/// </summary>
public class GameStart : MonoBehaviour
{
    void Start()
    {
        UIManager.Instance.CreateUI(UIType.UI_MAIN);
    }
}
