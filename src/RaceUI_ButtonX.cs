using System;
using UnityEngine;

/// <summary>
/// A hold button of the race screen (turn, brake). A touch that begins reports the press once
/// (onReleased with true), then onPressed every frame it stays down, with presstime growing; its
/// end reports onReleased with false.
/// </summary>
public class RaceUI_ButtonX : MonoBehaviour
{
	public float presstime;

	private Action<RaceUI_ButtonX> onPressed;

	private Action<RaceUI_ButtonX, bool> onReleased;

	private bool pressed;

	public void Setup(Action<RaceUI_ButtonX> onPressed, Action<RaceUI_ButtonX, bool> onReleased)
	{
		this.onPressed = onPressed;
		this.onReleased = onReleased;
	}

	/// <summary>
	/// Shows the button at its place; the touches come through NGUI, so the touch area is not kept.
	/// </summary>
	public void Show(Vector3 position, Rect touchArea)
	{
		gameObject.SetActive(true);
		transform.localPosition = position;
	}

	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}

	public void Reset()
	{
		pressed = false;
		presstime = 0f;
	}

	/// <summary>
	/// Starts the hold again: a button still down reports a new press on its next frame.
	/// </summary>
	public void ResetPressTime()
	{
		presstime = 0f;
		pressed = false;
	}

	public void TestTouch_1(int fingerId, TouchPhase phase, Vector3 position)
	{
		if (phase == TouchPhase.Began || phase == TouchPhase.Moved || phase == TouchPhase.Stationary)
		{
			if (!pressed)
			{
				pressed = true;
				presstime = 0f;
				onReleased(this, true);
			}
			else
			{
				presstime += Time.deltaTime;
			}
			onPressed(this);
		}
		else if (pressed)
		{
			pressed = false;
			presstime = 0f;
			onReleased(this, false);
		}
	}
}
