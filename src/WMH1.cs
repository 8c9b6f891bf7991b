using UnityEngine;

/// <summary>
/// Car layer between the arcade physics (WMA1) and the race car (WMCar): whether a driver of the
/// game steers it, and the track-section hook.
/// </summary>
public class WMH1 : WMA1
{
	protected bool autoDrive;

	public bool IsAutoDriver
	{
		get { return autoDrive; }
	}

	/// <summary>
	/// Called by the car's WMRaceWayAwareness when the car enters another section (next: forward).
	/// </summary>
	public virtual void OnSectionChanged(bool next)
	{
	}
}
