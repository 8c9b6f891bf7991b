using UnityEngine;

/// <summary>
/// Analytics events the game reports through the platform. Each CheckFirstX reports its event the
/// first time only: it marks its Constant.KEY_IS_FIRST_* key in PlayerPrefs, and later calls find
/// the key marked.
/// </summary>
public static class UMengConstant
{
    public static void CheckFirstLaunch() { CheckFirst(Constant.KEY_IS_FIRST_LAUNCH); }

    public static void CheckFirstMainView() { CheckFirst(Constant.KEY_IS_FIRST_MAIN_VIEW); }

    public static void CheckFirstVisitMainView() { CheckFirst(Constant.KEY_IS_FIRST_VISIT_MAIN_VIEW); }

    public static void CheckFirstLevelView() { CheckFirst(Constant.KEY_IS_FIRST_LEVEL_VIEW); }

    public static void CheckFirstClickLevel() { CheckFirst(Constant.KEY_IS_FIRST_CLICK_LEVEL); }

    public static void CheckFirstGarageView() { CheckFirst(Constant.KEY_IS_FIRST_GARAGE_VIEW); }

    public static void CheckFirstClickCar() { CheckFirst(Constant.KEY_IS_FIRST_CLICK_CAR); }

    public static void CheckFirstHelpView() { CheckFirst(Constant.KEY_IS_FIRST_HELP_VIEW); }

    public static void CheckFirstPersonalView() { CheckFirst(Constant.KEY_IS_FIRST_PERSONAL_VIEW); }

    public static void CheckFirstRankView() { CheckFirst(Constant.KEY_IS_FIRST_RANK_VIEW); }

    public static void CheckFirstSwitchControl() { CheckFirst(Constant.KEY_IS_FIRST_SWITCH_CONTROL); }

    public static void CheckFirstSwitchView() { CheckFirst(Constant.KEY_IS_FIRST_SWITCH_VIEW); }

    public static void CheckFirstUseN2O() { CheckFirst(Constant.KEY_IS_FIRST_USE_N2O); }

    public static void CheckFirstDrift() { CheckFirst(Constant.KEY_IS_FIRST_DRIFT); }

    /// <summary>
    /// A pause in a race; the first one is also reported as first.
    /// </summary>
    public static void Pause()
    {
        CheckFirst(Constant.KEY_IS_FIRST_PAUSE);
        PlatformUtil.Instance.UMeng_OnEvent("pause", "");
    }

    public static void Resume()
    {
        PlatformUtil.Instance.UMeng_OnEvent("resume", "");
    }

    private static void CheckFirst(string key)
    {
        if (PlayerPrefs.GetInt(key, (int)Constant.TruthEnum.TRUE) == (int)Constant.TruthEnum.TRUE)
        {
            PlayerPrefs.SetInt(key, (int)Constant.TruthEnum.FALSE);
            PlatformUtil.Instance.UMeng_OnEvent(key, "");
        }
    }
}
