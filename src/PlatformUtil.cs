using System;
using UnityEngine;

/// <summary>
/// The game's door to the phone's platform SDK: Instance is the platform behind PlatformInterface,
/// and the static helpers wrap the calls that need more than one platform call.
/// </summary>
public class PlatformUtil
{
    // On this machine the platform is the stand-in of stubs/ThirdParty/PhonePlatform.cs.
    public static PlatformInterface Instance = new PhonePlatform();

    // Online config key of the end of the online demo time (a date; empty when there is none).
    private const string CONFIG_ONLINE_DEMO_TIME = "online_demo_time";

    public static bool NeedShowMoreGames()
    {
        return Instance.Pay_getSettingMoreGames();
    }

    public static void ShowMoreGames()
    {
        Instance.Pay_ShowMoreGames();
    }

    /// <summary>
    /// Leaves the game through the platform's own exit.
    /// </summary>
    public static void ExitExtra()
    {
        Instance.Pay_Exit();
    }

    public static string GetPhoneModel()
    {
        string model = Instance.Sys_GetModel();
        if (string.IsNullOrEmpty(model))
        {
            return Constant.VAL_DEFAULT_PHONE_MODEL;
        }
        return model;
    }

    /// <summary>
    /// The end of the online demo time as the platform's online config gives it; null when none is
    /// set or it is not a date.
    /// </summary>
    public static DateTime? GetOnlineDemoTime()
    {
        string value = Instance.UMeng_GetConfigParams(CONFIG_ONLINE_DEMO_TIME);
        DateTime time;
        if (string.IsNullOrEmpty(value) || !DateTime.TryParse(value, out time))
        {
            return null;
        }
        return time;
    }
}
