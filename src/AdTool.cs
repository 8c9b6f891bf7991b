using System;

/// <summary>
/// Shows a rewarded video through the platform: onReward runs when the video was watched to its
/// end, onFail when none was ready or it was not watched.
/// </summary>
public static class AdTool
{
    /// <summary>
    /// The ad place (reported to analytics with the interface id).
    /// </summary>
    public enum AdShowType
    {
        VideoAd03 = 3,
        VideoAd04 = 4,
        VideoAd06 = 6,
        VideoAd11 = 11,
        VideoAd12 = 12,
        VideoAd13 = 13,
    }

    private static bool waiting;
    private static Action pendingReward;
    private static Action pendingFail;

    public static void ShowAdAndVideo(AdShowType type, int interfaceId, Action onReward, Action onFail = null)
    {
        PlatformUtil.Instance.UMeng_OnEvent(type.ToString(), interfaceId.ToString());
        if (!PlatformUtil.Instance.QX_HasVideo())
        {
            if (onFail != null)
            {
                onFail();
            }
            return;
        }
        waiting = true;
        pendingReward = onReward;
        pendingFail = onFail;
        PlatformUtil.Instance.QX_ShowVideo();
    }

    /// <summary>
    /// The platform's answer to the video AdTool showed ("true": watched to its end). Returns false
    /// when AdTool is not waiting for one.
    /// </summary>
    public static bool OnVideoClosed(string msg)
    {
        if (!waiting)
        {
            return false;
        }
        Action reward = pendingReward;
        Action fail = pendingFail;
        waiting = false;
        pendingReward = null;
        pendingFail = null;
        if (msg == "true")
        {
            if (reward != null)
            {
                reward();
            }
        }
        else if (fail != null)
        {
            fail();
        }
        return true;
    }
}
