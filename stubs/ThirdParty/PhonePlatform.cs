// Stand-in for the phone's platform SDK (device, push, billing, UMeng analytics and QX ads) behind
// src/PlatformInterface.cs, for this machine. Device facts come from this machine; push and
// analytics calls are only logged; billing answers unpaid unless a test calls SetPaid(true); a video
// is always ready and is reported as watched to its end; vibration, banners and the like do nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PhonePlatform : PlatformInterface
{
    // Every push, analytics, billing and ad call, in order ("UMeng_OnEvent is_first_launch ...").
    public readonly List<string> log = new List<string>();

    // The platform's online config (UMeng_GetConfigParams); this machine has none.
    public readonly Dictionary<string, string> configParams = new Dictionary<string, string>();

    public int activePluginId = -1;
    public int videosShown;

    private bool paid;

    /// <summary>
    /// Makes billing answer paid (true) or unpaid (false). Only tests call this.
    /// </summary>
    public void SetPaid(bool paid)
    {
        this.paid = paid;
    }

    private void Log(string call, params object[] args)
    {
        string line = call + (args.Length > 0 ? " " + string.Join(" ", args) : "");
        log.Add(line);
        Debug.Log("[Platform] " + line);
    }

    // ---- device
    public string Sys_GetModel() { return Environment.MachineName; }
    public string Sys_GetVersionName() { return Constant.VAL_VER; }
    public string Sys_GetIMSI() { return ""; }
    public string Sys_GetIMEI() { return ""; }

    public string Sys_GetMAC() { return ""; }
    public string Sys_GetGSM() { return ""; }
    public void Sys_CopyText(string text) { }
    public void Sys_CallPhone(string number) { Log("Sys_CallPhone", number); }
    public void Sys_ShowTextEditor(int maxLength) { Log("Sys_ShowTextEditor", maxLength); }
    public void Sys_Comment() { Log("Sys_Comment"); }
    public void Sys_Vibrate(int ms) { }
    public long Sys_ElapsedRealTime() { return Environment.TickCount64; }
    public bool Sys_CheckAppInstalled(string packageName) { return false; }
    public string Sys_GetSign() { return ""; }

    // ---- push
    public void Push_SetUserName(string name) { Log("Push_SetUserName", name); }
    public void Push_SetArchiveIndex(int index) { Log("Push_SetArchiveIndex", index); }
    public void Push_SetNeedPush(bool needPush) { Log("Push_SetNeedPush", needPush); }
    public void Push_SetSigninType(string type) { Log("Push_SetSigninType", type); }
    public void Push_SetSigninCount(int count) { Log("Push_SetSigninCount", count); }
    public void Push_Signin() { Log("Push_Signin"); }
    public bool Push_LaunchedFromPush() { return false; }

    // ---- billing: no pay plugin on this machine (0: no plugin flag set)
    public int Pay_GetPluginID() { return 0; }
    public int Pay_GetActivePluginID() { return activePluginId; }

    public bool Pay_SetActivePlugin(int id)
    {
        Log("Pay_SetActivePlugin", id);
        return false;
    }

    public bool Pay_getSettingMoreGames() { return false; }
    public void Pay_ShowMoreGames() { Log("Pay_ShowMoreGames"); }

    /// <summary>
    /// Answers the order through AdPayCallback, as the SDK does: unpaid unless a test set paid.
    /// </summary>
    public void Pay_Order(string arg1, string arg2 = "", string arg3 = "", string arg4 = "")
    {
        Log("Pay_Order", arg1, arg2, arg3, arg4, paid ? "paid" : "unpaid");
        if (paid)
        {
            AdPayCallback.Instance.OnPaySuccess(arg1);
        }
        else
        {
            AdPayCallback.Instance.OnPayFail(arg1);
        }
    }

    public bool Pay_getSettingSDKExit() { return false; }

    public bool Pay_Exit()
    {
        Log("Pay_Exit");
        Application.Quit();
        return true;
    }

    public string Pay_GetUMengMainChannelID() { return ""; }
    public string Pay_GetUMengChannelID() { return ""; }
    public void Pay_Log(string tag, string msg) { Log("Pay_Log", tag, msg); }
    public bool Pay_PostLog() { return false; }
    public void Pay_RestorePurchases() { Log("Pay_RestorePurchases"); }
    public string Pay_GetWMChannelID() { return ""; }
    public void Pay_OnGamePause() { Log("Pay_OnGamePause"); }
    public string Pay_GetMissOrder() { return ""; }
    public string Pay_GetProductInfo() { return ""; }

    // ---- analytics
    public void MM_OnEvent(string eventId, string label) { Log("MM_OnEvent", eventId, label); }
    public void UMeng_OnEvent(string eventId, string label) { Log("UMeng_OnEvent", eventId, label); }
    public void UMeng_ShowFeedBack() { Log("UMeng_ShowFeedBack"); }
    public void UMeng_StartLevel(string level) { Log("UMeng_StartLevel", level); }
    public void UMeng_FailLevel(string level) { Log("UMeng_FailLevel", level); }
    public void UMeng_FinishLevel(string level) { Log("UMeng_FinishLevel", level); }
    public void UMeng_Pay(double money, double coin, int source) { Log("UMeng_Pay", money, coin, source); }
    public void UMeng_Pay(double money, string item, int number, double price, int source) { Log("UMeng_Pay", money, item, number, price, source); }
    public void UMeng_Buy(string item, int number, double price) { Log("UMeng_Buy", item, number, price); }
    public void UMeng_Use(string item, int number, double price) { Log("UMeng_Use", item, number, price); }
    public void UMeng_Bonus(string item, int num, double price, int trigger) { Log("UMeng_Bonus", item, num, price, trigger); }
    public void UMeng_FlushData() { Log("UMeng_FlushData"); }

    public string UMeng_GetConfigParams(string key)
    {
        string value;
        return configParams.TryGetValue(key, out value) ? value : "";
    }

    public void UMeng_SetPlayerLevel(int level) { Log("UMeng_SetPlayerLevel", level); }

    // ---- ads
    public void QX_ShowInterstitial() { Log("QX_ShowInterstitial"); }
    public void QX_ShowInterstitial(string page) { Log("QX_ShowInterstitial", page); }
    public void QX_ShowBanner() { }
    public bool QX_HasBanner() { return true; }
    public void QX_HideBanner() { }
    public bool QX_HasVideo() { return true; }

    /// <summary>
    /// Plays the video to its end and reports so, as the SDK does, with the message
    /// OnVideoClosed("true"): to AdTool when it showed the video, else to the scene's objects that
    /// listen for it (MainController).
    /// </summary>
    public void QX_ShowVideo()
    {
        videosShown++;
        Log("QX_ShowVideo");
        if (AdTool.OnVideoClosed("true"))
        {
            return;
        }
        foreach (GameObject go in EngineHost.SceneObjects)
        {
            go.SendMessage("OnVideoClosed", "true", SendMessageOptions.DontRequireReceiver);
        }
    }

    public bool QX_HasMore() { return false; }
    public void QX_ShowMore() { Log("QX_ShowMore"); }
    public bool QX_HasNative() { return true; }
    public void QX_ShowNative() { }
    public void QX_HideNative() { }
    public void QX_ShowInterstitialGift() { Log("QX_ShowInterstitialGift"); }
    public bool QX_HasInterstitialGift() { return false; }
}
