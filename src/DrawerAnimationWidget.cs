using UnityEngine;

/// <summary>
/// A drawer that slides in from the screen edge: In sets the anchor offset of the drawer to
/// positionOffSetIn, Out to positionOffSetOut (MainController tells an open drawer by that offset).
/// </summary>
public class DrawerAnimationWidget : MonoBehaviour
{
	public Vector2 positionOffSetIn = new Vector2(0, 0);

	public Vector2 positionOffSetOut = new Vector2(-600, 0);

	public UIAnchor anchor;

	public void In()
	{
		anchor.pixelOffset = positionOffSetIn;
		anchor.gameObject.SetActive(true);
	}

	public void Out()
	{
		anchor.pixelOffset = positionOffSetOut;
		anchor.gameObject.SetActive(false);
	}
}
