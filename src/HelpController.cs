/*
 * Builds the help view through the common dialog factory with a fixed English title and text,
 * passing the caller's close handler twice.
 */
using UnityEngine;

/// <summary>
/// The help screen: how to drive.
/// </summary>
public static class HelpController
{
	public const string TITLE = "Help";

	public const string TEXT = "Tilt the phone or touch the left and right buttons to steer. Hold brake in a bend to drift; drifting fills the drift nitro. Touch N2O to fire a nitro.";

	public static AbstractController Create(UIEventListener.VoidDelegate delClose)
	{
		return ComponentConstant.CreateCommon(Constant.RES_VIEW_HELP, null, TITLE, TEXT, delClose, delClose);
	}
}
