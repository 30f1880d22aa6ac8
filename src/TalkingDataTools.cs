/*
 * A plain singleton that forwards event reports to methods on the Android activity, with each
 * public method calling Call with an activity method name and its arguments. The activity object
 * is fetched once from PlatformControl and kept in a static field, so later calls reuse it. The
 * constants are event keys for TkEvent.
 */
using UnityEngine;

public class TalkingDataTools
{
    /// <summary>
    /// Each key's string equals its constant name; callers pass the constant to TkEvent as
    /// eventKey.
    /// </summary>
    public const string TK_PLAY_INSERT_AD = "TK_PLAY_INSERT_AD";
    public const string TK_PLAY_VEDIO_AD = "TK_PLAY_VEDIO_AD";
    public const string TK_PLAY_GAME = "TK_PLAY_GAME";
    public const string TK_WIN_GAME = "TK_WIN_GAME";
    public const string TK_EFFECT_CLICK_DOUBLE_REWARD = "TK_EFFECT_CLICK_DOUBLE_REWARD";
    public const string TK_PLAY_ROTARY = "TK_PLAY_ROTARY";
    public const string TK_EXCHANGE_CASH_CARD = "TK_EXCHANGE_CASH_CARD";
    public const string TK_BUY_SKIN = "TK_BUY_SKIN";
    public const string TK_BUY_TRAIL = "TK_BUY_TRAIL";
    public const string TK_ATM_CASH = "TK_ATM_CASH";
    public const string TK_ATM_DIAMOND = "TK_ATM_DIAMOND";
    public const string TK_CLICK_CASH_CARD = "TK_CLICK_CASH_CARD";
    public const string TK_FAILE_LOAD_VEDIO_AD = "TK_FAILE_LOAD_VEDIO_AD";
    public const string TK_FAILE_LOAD_INNER_AD = "TK_FAILE_LOAD_INNER_AD";
    public const string TK_FAILE_LOAD_BANNER_AD = "TK_FAILE_LOAD_BANNER_AD";
    public const string TK_GET_ACHIEVE_REWARD = "TK_GET_ACHIEVE_REWARD";
    public const string TK_TOTAL_FINISH_LEVEL = "TK_TOTAL_FINISH_LEVEL";
    public const string TK_GET_SIGN_REWARD = "TK_GET_SIGN_REWARD";

    private static AndroidJavaObject TkAndroidObject;

    private static TalkingDataTools _instance;

    private TalkingDataTools()
    {
    }

    public static TalkingDataTools Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TalkingDataTools();
            }

            return _instance;
        }
    }

    public void SetTkName(string _name)
    {
    }

    /// <summary>
    /// Sends the amount and the source, in that order; TkUseVirtualMonney sends the source, the
    /// count and the price.
    /// </summary>
    public void TkGetVirtualMonney(double num, string origin)
    {
        Call("GetVirtualMonney", num, origin);
    }

    public void TkUseVirtualMonney(string origin, int num, double price)
    {
        Call("UseVirtualMonney", origin, num, price);
    }

    /// <summary>
    /// eventValue defaults to an empty string, so an event with no value still sends two arguments.
    /// </summary>
    public void TkEvent(string eventKey, string eventValue = "")
    {
        Call("TkEvent", eventKey, eventValue);
    }

    /// <summary>
    /// Forwarded to the Android activity, which is taken from PlatformControl on first use.
    /// </summary>
    public void Call(string methodName, params object[] args)
    {
        if (TkAndroidObject == null)
        {
            TkAndroidObject = PlatformControl.Instance.GetAndroidObject();
        }

        // The arguments become the Java method's parameters, so their count and types must match
        // that method's signature.
        TkAndroidObject.Call(methodName, args);
    }
}
