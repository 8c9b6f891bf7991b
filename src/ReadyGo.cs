using System;
using UnityEngine;

/// <summary>
/// The 3-2-1 shown before the race goes on after a pause; runs on real time, as the race time
/// stands still meanwhile.
/// </summary>
public class ReadyGo : MonoBehaviour
{
	public const int COUNT = 3;

	public UILabel label;

	private Action onGo;

	private float startTime;

	public void Play(Action onGo)
	{
		this.onGo = onGo;
		startTime = Time.realtimeSinceStartup;
		gameObject.SetActive(true);
		label.text = COUNT.ToString();
	}

	private void Update()
	{
		if (onGo == null)
		{
			return;
		}
		int left = COUNT - (int)(Time.realtimeSinceStartup - startTime);
		if (left > 0)
		{
			label.text = left.ToString();
			return;
		}
		Action go = onGo;
		onGo = null;
		gameObject.SetActive(false);
		go();
	}
}
