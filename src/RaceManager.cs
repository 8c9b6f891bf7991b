using UnityEngine;

/// <summary>
/// Invalid is -1, so Idle starts at 0; _MAX counts the states and must stay last.
/// </summary>
public enum RaceStatus
{
    Invalid = -1,

    Idle,
    Ready,
    Racing,
    Paused,
    Resume,
    Stoped,

    /// <summary>
    /// The PB states are race stops and waits added after Stoped.
    /// </summary>
    WaitPB,
    StopPB,
    StopAfterGamePB,
    ARPaused,
    _MAX
}
/// <summary>
/// Screen callbacks the race manager drives, from countdown to finish.
/// </summary>
public interface RaceUI
{
    void Setup(RaceManager mgr);

    void Reset();

    void ContinueRace();
    void RestartRace();

    void ShowCountDown(int clock);
    void ShowSettingWindow();
    void HideSettingWindow();

    void ShowRacingWindow(bool showGo);
    void HideRacingWindow();
    void ShowPauseWindow();
    void HidePauseWindow();
    void ShowFinishedWindow();
    void HideFinishedWindow();

    void NewLap(int lap);

    TutorialController ShowHelp();
    void StopHelp();
    void SuspendHelp();
    void ContinueHelp();

    /// <summary>
    /// The handler is an NGUI event delegate called after the flash.
    /// </summary>
    void FlashScreen(UIEventListener.VoidDelegate hdlr);

    /// <summary>
    /// Displays a message for a hero event raised by the strategy manager.
    /// </summary>
    void ShowShitMessage(StrategyManager.HeroEvent evt);
}
