/*
 * Waits delayAdTime seconds, two by default, requests an interstitial ad with the no-op callback,
 * then pops itself one second later.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 插屏广告提示界面
/// </summary>
public class InterstitialTipPanel : MonoBehaviour
{
    public float delayAdTime = 2;

    void Start()
    {
        Invoke("ShowInterstitialAd",delayAdTime);
    }


    /// <summary>
    /// 显示插屏广告
    /// </summary>
    public void ShowInterstitialAd()
    {
        // Clears any earlier static callback so no other panel's handler runs for this ad.
        PlatformControl.sdkCallBack = PlatformControl.Instance.nullCallBack;
        PlatformControl.Instance.SDKCallBack(ADTYPE.INTERSTITIAL);
        Invoke("CloseThis",1);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void  CloseThis()
    {
        UIManager.Instance.PopUi();
    }
}
