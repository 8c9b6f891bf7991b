/*
 * Opens the customer service popup through the shared common-popup helper, using a fixed title and
 * text, and passes the caller's delClose for both its callbacks.
 */
using UnityEngine;

/// <summary>
/// The customer service screen.
/// </summary>
public static class NewHelpController
{
	public const string TITLE = "Service";

	public const string TEXT = "For help with purchases or your game, contact customer service through the app store page of the game.";

	public static AbstractController Create(UIEventListener.VoidDelegate delClose)
	{
		return ComponentConstant.CreateCommon(Constant.RES_NEW_VIEW_HELP, null, TITLE, TEXT, delClose, delClose);
	}
}
