// Stands in for NGUI (the UI library) on this machine: UITweener, the base of the tweens. While
// enabled it moves its factor over duration by real time (NGUI's default ignoreTimeScale), samples it
// through the easing method, and at the end runs onFinished and disables itself.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseOut,
	}

	public Method method = Method.Linear;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor = 0f;

	void Start()
	{
		Sample(mFactor, false);
	}

	void Update()
	{
		mFactor += (duration > 0f ? 1f / duration : 1000f) * Time.unscaledDeltaTime;

		if (duration == 0f || mFactor > 1f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
		else Sample(mFactor, false);
	}

	// Applies the eased factor to the tweened value.
	void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
		OnUpdate(val, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}
