using UnityEngine;

/// <summary>
/// One recorded frame of a car, for replaying it as a ghost (WMCar_Ghost.SetCarPBdata).
/// </summary>
public class PBData
{
	public Vector3 World;

	public Vector3 Rotate;

	public float DriftAngle;

	public float CarSteer;

	/// <summary>
	/// km/h.
	/// </summary>
	public float CurrentSpeed;

	public bool CarBrake;

	/// <summary>
	/// The nitro ids burning (bit flags).
	/// </summary>
	public int FlagNitro;

	/// <summary>
	/// The car is out of the race (kicked out, or finished in a race that hides finished cars).
	/// </summary>
	public bool Hide;

	public bool IsDrift;

	/// <summary>
	/// The car's frame now.
	/// </summary>
	public static PBData Record(WMCar car)
	{
		PBData data = new PBData();
		data.World = car.carTransform.position;
		data.Rotate = car.carTransform.eulerAngles;
		data.DriftAngle = car.BodyRotationAngle;
		data.CarSteer = car.carSteer;
		data.CurrentSpeed = car.carSpeedKM;
		data.CarBrake = car.IsBlackLightOn;
		data.FlagNitro = car.currentEffectNitros;
		data.Hide = !car.gameObject.activeInHierarchy || !car.enabled;
		data.IsDrift = car.IsDrift;
		return data;
	}
}
