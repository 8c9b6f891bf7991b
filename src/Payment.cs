/// <summary>
/// The pay channels of this build: the third-party channel the settings offer, and the active one.
/// </summary>
public static class Payment
{
    // Third-party channel (256, 512, 1024, 32768...); 0 when the build has none.
    public static int current3rdPayID = 0;

    // The active pay plugin (524288 is Intouch, whose plugin PayPlugin then holds).
    public static int CurrentPayWay = PlatformUtil.Instance.Pay_GetActivePluginID();

    public static object PayPlugin;

    public static bool IsRIAChannel()
    {
        return false;
    }

    public static string GetWMChannelID()
    {
        return PlatformUtil.Instance.Pay_GetWMChannelID();
    }

    /// <summary>
    /// The settings offer a switch of pay way only when there is a third-party channel.
    /// </summary>
    public static bool NeedChangePayWay()
    {
        return current3rdPayID != 0;
    }

    public static void SetActivePlugin(int payId)
    {
        if (PlatformUtil.Instance.Pay_SetActivePlugin(payId))
        {
            CurrentPayWay = payId;
        }
    }
}
