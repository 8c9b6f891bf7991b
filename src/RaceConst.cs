using UnityEngine;

/// <summary>
/// Race-wide constants and flags: driver modes, the speed ratio the cars' engine data writes, and
/// the tutorial lesson flags.
/// </summary>
public static class RaceConst
{
	public enum DriverMode
	{
		AutoMode,
		ScreenMode,
		SensorMode
	}

	/// <summary>
	/// Largest body angle of a drift, in degrees; the drift camera divides by it.
	/// </summary>
	public const float DRIFT_ANGLE_MAX = 45f;

	/// <summary>
	/// The tutorial race is level 66 (Welcome starts it).
	/// </summary>
	public const int TUTORIAL_LEVEL_ID = 66;

	/// <summary>
	/// Real top speed over the compressed one the physics runs on; written by the player's engine
	/// data, read to show speeds.
	/// </summary>
	public static float GLOBAL_SPEED_RATIO_DIV = 1f;

	public static bool GuideFinished_LEVEL_11;
	public static bool GuideFinished_LEVEL_12;
	public static bool GuideFinished_LEVEL_13;
	public static bool GuideFinished_LEVEL_23;
	public static bool GuideFinished_LEVEL_34;

	/// <summary>
	/// The selected level is the tutorial race and the tutorial is still at its level step.
	/// </summary>
	public static bool IsNewGuideLevel
	{
		get
		{
			return LevelInfoManager.GetSelectedLevelInfo().Id == TUTORIAL_LEVEL_ID && AdController.instance.tutorialMode == TutorialMode.modeLevel;
		}
	}
}
