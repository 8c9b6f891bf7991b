using UnityEngine;

/// <summary>
/// The player's drift nitro (id 4): drifting and pickups fill currentProgress, in seconds of burn,
/// up to duration. The race screen fires it in two stages (curActiveId 1, then 2, the stronger);
/// stage 2 burns twice as fast. A drift while it burns ends it (DriftEndProp).
/// </summary>
public class Prop_NitroDrift
{
	private const float PICKUP_SHARE = 0.25f;

	private WMCar car;

	private float duration;

	private int id;

	private bool used;

	/// <summary>
	/// 0 not fired, 1 first stage, 2 second stage.
	/// </summary>
	public int curActiveId;

	public float currentProgress;

	public Prop_NitroDrift(WMCar car, int count, float duration, float progressTime, float coolTime, int id)
	{
		this.car = car;
		this.duration = duration;
		this.id = id;
	}

	public void UpdateStatus(float deltaTime)
	{
		if (used)
		{
			currentProgress -= deltaTime * curActiveId;
			if (currentProgress <= 0f)
			{
				currentProgress = 0f;
				EndProp();
			}
		}
	}

	public void Reset()
	{
		EndProp();
		currentProgress = 0f;
	}

	/// <summary>
	/// A nitro pickup fills a quarter of the gauge.
	/// </summary>
	public void AddProgress()
	{
		RefreshProgressTime(duration * PICKUP_SHARE);
	}

	/// <summary>
	/// Adds seconds of burn, while the nitro is not burning.
	/// </summary>
	public void RefreshProgressTime(float progressTime)
	{
		if (!used)
		{
			currentProgress = Mathf.Min(currentProgress + progressTime, duration);
		}
	}

	public float GetProgress()
	{
		return currentProgress / duration;
	}

	public bool IsFull()
	{
		return currentProgress >= duration;
	}

	public bool IsBeUsed()
	{
		return used;
	}

	/// <summary>
	/// A stage is chosen and there is burn left.
	/// </summary>
	public bool CouldFire()
	{
		return curActiveId != 0 && currentProgress > 0f;
	}

	/// <summary>
	/// Starts (or, for stage 2, strengthens) the burn of the chosen stage.
	/// </summary>
	public void FireProp()
	{
		if (CouldFire())
		{
			used = true;
			car.PowerNitro(id);
			car.FireNitro(id);
		}
	}

	public void EndProp()
	{
		curActiveId = 0;
		if (used)
		{
			used = false;
			car.PowerOffNitro(id);
			car.StopNitro(id);
		}
	}

	public void DriftEndProp()
	{
		EndProp();
	}
}
