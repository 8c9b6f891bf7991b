using UnityEngine;

/// <summary>
/// A button that is only an image.
/// </summary>
public class ImageButtonWidget : MonoBehaviour
{
	public UISprite image;

	public void SetDelegate(UIEventListener.VoidDelegate del)
	{
		UIEventListener.Get(gameObject).onClick = del;
	}
}
