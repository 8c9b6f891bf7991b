using UnityEngine;

/// <summary>
/// A button with a text label and a foreground image.
/// </summary>
public class LabelButtonWidget : MonoBehaviour
{
	public UILabel label;

	public UISprite imgFG;

	public void SetDelegate(UIEventListener.VoidDelegate del)
	{
		UIEventListener.Get(gameObject).onClick = del;
	}

	public void SetLabel(string text)
	{
		label.text = text;
	}

	public void SetLabel(int stringId)
	{
		SetLabel(i18n.GetString(stringId));
	}

	public void SetFGImg(string spriteName)
	{
		imgFG.spriteName = spriteName;
	}
}
