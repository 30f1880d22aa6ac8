/*
 * Passes calls between Unity and the Android activity. Outgoing calls send the first argument, as
 * a string, to the activity's UnityCallAndroid method. AndroidCallUnity takes a string result: "1"
 * and "0" go to sdkCallBack as true and false, and every other value goes to nativeCallBack. Awake
 * keeps the object across scene loads and stores it as the instance.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class PlatformControl : MonoBehaviour
{
    public delegate void ADSDKDelegate(bool result);

    public delegate void NATIVESDKDelegate(string result);

    /// <summary>
    /// Each static callback holds one delegate and is invoked without a null check, so it must be
    /// assigned before a matching result reaches AndroidCallUnity.
    /// </summary>
    public static ADSDKDelegate sdkCallBack;

    public static NATIVESDKDelegate nativeCallBack;

    public static PlatformControl mInstance;

    public static PlatformControl Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new PlatformControl();
            return mInstance;
        }

        set { }
    }

    private void Awake()
    {
        Object.DontDestroyOnLoad(this.gameObject);
        Instance = this;
        mInstance = this;
    }

    public AndroidJavaObject GetAndroidObject()
    {
        // Looks up the current activity through UnityPlayer again on every call; TalkingDataTools
        // caches the result itself.
        var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        return activity;
    }

    public void nullCallBack(bool result)
    {
    }

    public void SDKCallBack(ADTYPE type)
    {
        UnityCallAndroid(type);
    }

    public void UnityCallAndroid(params object[] args)
    {
        // Only args[0] is sent, converted with ToString; further arguments are ignored, and an
        // empty array throws.
        GetAndroidObject().Call("UnityCallAndroid", args[0].ToString());
    }

    public void AndroidCallUnity(string value)
    {
        switch (value)
        {
            case ("CLICK"):
                nativeCallBack.Invoke(value);
                break;
            case ("2"):
                nativeCallBack.Invoke(value);
                break;
            case ("1"):
                sdkCallBack.Invoke(true);
                break;
            case ("0"):
                sdkCallBack.Invoke(false);
                break;
            default:
                nativeCallBack.Invoke(value);
                break;
        }
    }
}
