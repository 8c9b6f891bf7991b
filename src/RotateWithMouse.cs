using UnityEngine;

/// <summary>
/// Limits of the showroom camera (pitch, yaw, field of view) and whether the player may turn it.
/// </summary>
public class RotateWithMouse : MonoBehaviour
{
	public Transform carCube;

	public float minAngleX;
	public float maxAngleX;
	public float minAngleY;
	public float maxAngleY;
	public float minFieldOfView;
	public float maxFieldOfView;

	/// <summary>
	/// True while the operate view (the player turning the car) is on.
	/// </summary>
	public bool operating;

	public void Enabled()
	{
		enabled = true;
	}

	public void Disabled()
	{
		enabled = false;
	}

	public void ResetAngleRangeX(float min, float max)
	{
		minAngleX = min;
		maxAngleX = max;
	}

	public void ResetAngleRangeY(float min, float max)
	{
		minAngleY = min;
		maxAngleY = max;
	}

	public void ResetFieldOfViewRange(float min, float max)
	{
		minFieldOfView = min;
		maxFieldOfView = max;
	}

	public void ShowOperateView()
	{
		operating = true;
	}

	public void StopView()
	{
		operating = false;
	}
}
