/*
 * Shows a no-ad tip and pops itself from the UI stack after delayClose seconds, two by default.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 没有广告提示的界面
/// </summary>
public class NoAdTipPanel : MonoBehaviour
{
    
    public float delayClose = 2;

    void Start () {
        Invoke("CloseThis",delayClose);

	}
	

    /// <summary>
    /// 关闭的界面
    /// </summary>
	public void CloseThis()
    {
        UIManager.Instance.PopUi();
    }
}
