using UnityEngine;

/// <summary>
/// Builds car models from the Prefab/Vehicles prefabs, named by the car's alias.
/// </summary>
public static class CarFacotry
{
	public static GameObject CreateViewCar(string alias, Vector3 position, Quaternion rotation)
	{
		return (GameObject)Object.Instantiate(Resources.Load(Constant.RES_BASE_CAR + alias), position, rotation);
	}

	/// <summary>
	/// Shows the shadow under a racing car.
	/// </summary>
	public static void SetupShadow(Transform parent, int carId)
	{
		Transform shadow = parent.FindChild("Shadow");
		if (shadow != null)
		{
			shadow.gameObject.SetActive(true);
		}
	}
}
