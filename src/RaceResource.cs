using UnityEngine;

/// <summary>
/// The race scene's settings for the camera and the car models.
/// </summary>
public class RaceResource
{
	/// <summary>
	/// Far clip plane at the fastest quality ([0]) and otherwise ([1]).
	/// </summary>
	public float[] cameraFarClippings = { 300f, 600f };

	/// <summary>
	/// At the fastest quality, billboards, rocks and buildings are culled near as well.
	/// </summary>
	public bool farClippingFastest = true;

	/// <summary>
	/// Resources path of the race car models.
	/// </summary>
	public const string CAR_MODEL = "Prefab/Race/Car";
}
