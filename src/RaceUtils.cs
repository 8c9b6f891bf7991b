using UnityEngine;

/// <summary>
/// Small vector helpers of the race.
/// </summary>
public static class RaceUtils
{
	/// <summary>
	/// Signed angle in degrees from one direction to another around the up axis, -180..180;
	/// positive turns right (clockwise seen from above).
	/// </summary>
	public static float Angle(Vector3 from, Vector3 to)
	{
		float angle = Mathf.Atan2(to.x, to.z) - Mathf.Atan2(from.x, from.z);
		angle *= Mathf.Rad2Deg;
		if (angle > 180f) angle -= 360f;
		else if (angle < -180f) angle += 360f;
		return angle;
	}

	/// <summary>
	/// The point turned by the Euler angles around the pivot.
	/// </summary>
	public static Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles)
	{
		return Quaternion.Euler(angles.x, angles.y, angles.z) * (point - pivot) + pivot;
	}

	/// <summary>
	/// Distance along the ray to the first collider on the layer, or maxDistance when none is hit.
	/// </summary>
	public static float CaculateDistanceToCollider(Vector3 origin, Vector3 direction, int layer, float maxDistance)
	{
		RaycastHit hit;
		if (Physics.Raycast(new Ray(origin, direction), out hit, maxDistance, 1 << layer))
		{
			return hit.distance;
		}
		return maxDistance;
	}
}
