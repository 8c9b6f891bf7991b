using UnityEngine;

/// <summary>
/// A dialog panel that scales away when it closes, unless scaleAble is off (while the game is
/// paused the scale tween would not run).
/// </summary>
public class SwitchScaleWidget : MonoBehaviour
{
	public bool scaleAble = true;

	public float duration = 0.2f;

	public void Out()
	{
		if (!scaleAble)
		{
			return;
		}
		TweenScale tween = gameObject.AddComponent<TweenScale>();
		tween.from = transform.localScale;
		tween.to = Vector3.zero;
		tween.duration = duration;
	}
}
