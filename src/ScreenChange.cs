using UnityEngine;

/// <summary>
/// A black flash over the screen: fades in, calls back when black, fades out. Runs on real time,
/// so it works while the race time stands still.
/// </summary>
public class ScreenChange : MonoBehaviour
{
	private const float FADE_TIME = 0.2f;

	public UIWidget black;

	private UIEventListener.VoidDelegate onBlack;

	private float startTime = -1f;

	public void ShowScreenFlash(UIEventListener.VoidDelegate onBlack)
	{
		this.onBlack = onBlack;
		startTime = Time.realtimeSinceStartup;
		gameObject.SetActive(true);
		black.alpha = 0f;
	}

	private void Update()
	{
		if (startTime < 0f)
		{
			return;
		}
		float t = (Time.realtimeSinceStartup - startTime) / FADE_TIME;
		if (t < 1f)
		{
			black.alpha = t;
			return;
		}
		if (onBlack != null)
		{
			UIEventListener.VoidDelegate callback = onBlack;
			onBlack = null;
			callback(gameObject);
		}
		black.alpha = Mathf.Clamp01(2f - t);
		if (t >= 2f)
		{
			startTime = -1f;
			gameObject.SetActive(false);
		}
	}
}
