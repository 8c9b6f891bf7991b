/// <summary>
/// Settings the platform's online config gives the game.
/// </summary>
public static class OnlineSettings
{
    // Online config key that marks a black-listed user ("1").
    private const string CONFIG_BLACK_USER = "black_user";

    /// <summary>
    /// A black-listed user gets no online features.
    /// </summary>
    public static bool IsBlackUser()
    {
        return PlatformUtil.Instance.UMeng_GetConfigParams(CONFIG_BLACK_USER) == "1";
    }
}
