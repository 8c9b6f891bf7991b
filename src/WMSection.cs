using UnityEngine;

/// <summary>
/// One waypoint of the track loop. The section runs from this waypoint to the Next one; StartPoint
/// stands on the road's right edge (in build direction) facing along the road.
/// </summary>
public class WMSection : MonoBehaviour
{
	public Transform StartPoint;

	/// <summary>
	/// The next and previous waypoints in racing order; linked by WMRaceWay.Setup.
	/// </summary>
	[HideInInspector]
	public WMSection Next;
	[HideInInspector]
	public WMSection Prev;

	/// <summary>
	/// Lap distance at this waypoint and the length to the next one, in racing order.
	/// </summary>
	[HideInInspector]
	public float distance;
	[HideInInspector]
	public float length;
}
