using UnityEngine;

/// <summary>
/// The race screen's track map: one marker per car (WMCar.mapIndicator), placed by the car's
/// position scaled down onto the map.
/// </summary>
public class MiniMap : MonoBehaviour
{
	/// <summary>
	/// Map units per metre of track.
	/// </summary>
	public float scale = 0.2f;

	private RaceManager raceMgr;

	public void Setup(RaceResource res, RaceManager mgr)
	{
		raceMgr = mgr;
		foreach (WMCar car in mgr.cars)
		{
			if (car.mapIndicator == null)
			{
				GameObject marker = new GameObject("Marker" + car.carId);
				marker.transform.parent = transform;
				car.mapIndicator = marker.transform;
			}
		}
		Reset();
	}

	public void Reset()
	{
		if (raceMgr == null)
		{
			return;
		}
		foreach (WMCar car in raceMgr.cars)
		{
			car.mapIndicator.gameObject.SetActive(true);
		}
		Update();
	}

	private void Update()
	{
		if (raceMgr == null)
		{
			return;
		}
		foreach (WMCar car in raceMgr.cars)
		{
			Vector3 p = car.carTransform.position;
			car.mapIndicator.localPosition = new Vector3(p.x * scale, p.z * scale, 0f);
		}
	}
}
