using UnityEngine;

/// <summary>
/// Switches between the menu screens. They are shown in the common scene (CommonScene) by its
/// CommonController; the screen numbers are 0 level select, 1 main menu, 2 exam, 3 award rank and
/// 4 garage. The game opens screen 1.
/// </summary>
public static class SceneConstant
{
	public const int VIEW_LEVEL = 0;
	public const int VIEW_MAIN = 1;
	public const int VIEW_EXAM = 2;
	public const int VIEW_AWARD_RANK = 3;
	public const int VIEW_GARAGE = 4;

	/// <summary>
	/// True while the award rank (and its race) is being played.
	/// </summary>
	public static bool isAwardRank;

	/// <summary>
	/// The screen the common scene shows when it loads.
	/// </summary>
	public static int commonView = VIEW_MAIN;

	/// <summary>
	/// Loads the common scene showing screen index.
	/// </summary>
	public static void ShowCommonScene(int index)
	{
		commonView = index;
		isAwardRank = index == VIEW_AWARD_RANK;
		Constant.ReplaceScene(Application.loadedLevelName, Constant.SCENE_NAME_COMMON);
	}

	/// <summary>
	/// Leaves screen from (its controller) for screen to, in the common scene. The garage is kept
	/// for its next visit; the other screens are removed.
	/// </summary>
	public static void ReplaceScene(AbstractController controller, int from, int to)
	{
		if (from == VIEW_GARAGE)
		{
			controller.gameObject.SetActive(false);
		}
		else
		{
			controller.Remove();
		}
		CommonController.instance.ShowView(to);
	}
}
