using UnityEngine;

/// <summary>
/// The about screen: the game's version.
/// </summary>
public static class NewAboutController
{
	public const string TITLE = "About";

	public static AbstractController Create(UIEventListener.VoidDelegate delClose)
	{
		return ComponentConstant.CreateCommon(Constant.RES_NEW_VIEW_ABOUT, null, TITLE, "Version " + Constant.VAL_VER, delClose, delClose);
	}
}
