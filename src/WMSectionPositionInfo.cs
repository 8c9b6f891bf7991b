using UnityEngine;

/// <summary>
/// Where a car stands on its current section: the racing directions there and its distances to
/// the left and right road edges (negative once past that edge).
/// </summary>
public class WMSectionPositionInfo
{
	public Vector3 directionForward = Vector3.forward;
	public Vector3 directionRight = Vector3.right;
	public float left;
	public float right;
}
