using UnityEngine;

/// <summary>
/// What a car did in one lap.
/// </summary>
public class LapRecord
{
	public int n2oPickCount;

	public int crashRoadSideCount;

	public int driftCount;
}
