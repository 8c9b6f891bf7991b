using UnityEngine;

/// <summary>
/// The track: a closed loop of WMSection waypoints. The start line is at the first section;
/// racingReverse -1 runs the loop the other way round.
/// </summary>
public class WMRaceWay : MonoBehaviour
{
	public float RoadWidth = 12f;

	/// <summary>
	/// 1 races in build order, -1 against it.
	/// </summary>
	public int racingReverse = 1;

	/// <summary>
	/// Length of one lap.
	/// </summary>
	[HideInInspector]
	public int RoadLength;

	/// <summary>
	/// The waypoints in build order; sections[0] holds the start line.
	/// </summary>
	public WMSection[] sections;

	/// <summary>
	/// Links the waypoints in racing order and measures the lap.
	/// </summary>
	public void Setup(bool reverse)
	{
		racingReverse = reverse ? -1 : 1;
		int n = sections.Length;
		float distance = 0f;
		for (int k = 0; k < n; k++)
		{
			WMSection s = sections[(n + k * racingReverse) % n];
			s.Next = sections[(n + (k + 1) * racingReverse) % n];
			s.Next.Prev = s;
			s.distance = distance;
			s.length = Vector3.Distance(Center(s), Center(s.Next));
			distance += s.length;
		}
		RoadLength = (int)distance;
	}

	public WMSection First
	{
		get { return sections[0]; }
	}

	/// <summary>
	/// The middle of the road at the section's waypoint.
	/// </summary>
	public Vector3 Center(WMSection section)
	{
		return section.StartPoint.position - section.StartPoint.right * RoadWidth * 0.5f;
	}

	/// <summary>
	/// The section that holds the lap distance (taken modulo the lap).
	/// </summary>
	public WMSection FindSection(float distance)
	{
		distance = Mathf.Repeat(distance, RoadLength);
		WMSection s = First;
		for (int i = 0; i < sections.Length && distance >= s.distance + s.length; i++)
		{
			s = s.Next;
		}
		return s;
	}
}
