using UnityEngine;

/// <summary>
/// Which camera shows the race now, for effects that face it.
/// </summary>
public class EnvCameraManager
{
	private Camera camera;

	public EnvCameraManager(Camera camera)
	{
		this.camera = camera;
	}

	public Camera GetCurrentCamera()
	{
		return camera;
	}
}
