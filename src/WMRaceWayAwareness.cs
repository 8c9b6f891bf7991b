using UnityEngine;

/// <summary>
/// Keeps a car placed on the track: its section, its side distances and how far it has raced.
/// reachCounter counts the laps done: a car that starts behind the start line begins at -1, so
/// its first crossing starts lap 1 (reachCounter 0); each later crossing completes a lap and is
/// reported to the lap callback with the number of laps done.
/// </summary>
public class WMRaceWayAwareness : MonoBehaviour
{
	public delegate void LapChangedDelegate(int lap);

	public WMRaceWay raceWay;

	public WMSection current;

	public WMSectionPositionInfo posInfo = new WMSectionPositionInfo();

	/// <summary>
	/// Laps done, as the car's own currentLap counts them (-1 before the start line).
	/// </summary>
	public int currentLap;

	public int reachCounter;

	private int reachMax;

	/// <summary>
	/// Distance raced since the start line was first crossed (negative before it).
	/// </summary>
	public float passDistance;

	/// <summary>
	/// Distance from the start line in the current lap.
	/// </summary>
	public float lapDistance;

	private LapChangedDelegate lapChanged;

	private WMH1 car;

	public void SetLapChangedCallback(LapChangedDelegate callback)
	{
		lapChanged = callback;
	}

	/// <summary>
	/// Forgets the place; the next update finds the car's section again.
	/// </summary>
	public void Reset()
	{
		current = null;
		currentLap = 0;
		reachCounter = 0;
		passDistance = 0f;
		lapDistance = 0f;
	}

	public void ForceUpdate()
	{
		if (raceWay == null)
		{
			raceWay = RaceManager.instance.raceway;
			car = GetComponent<WMH1>();
		}
		Vector3 position = transform.position;
		if (current == null)
		{
			Locate(position);
		}
		// Walks forward or back over the waypoints the car has passed since the last update.
		float along = Along(current, position);
		for (int i = 0; i < raceWay.sections.Length && along > current.length; i++)
		{
			Enter(current.Next, true);
			along = Along(current, position);
		}
		for (int i = 0; i < raceWay.sections.Length && along < 0f; i++)
		{
			Enter(current.Prev, false);
			along = Along(current, position);
		}
		Vector3 forward = Direction(current);
		Vector3 right = new Vector3(forward.z, 0f, -forward.x);
		float side = Vector3.Dot(position - raceWay.Center(current), right);
		posInfo.directionForward = forward;
		posInfo.directionRight = right;
		posInfo.left = raceWay.RoadWidth * 0.5f + side;
		posInfo.right = raceWay.RoadWidth * 0.5f - side;
		lapDistance = current.distance + Mathf.Clamp(along, 0f, current.length);
		passDistance = reachCounter * raceWay.RoadLength + lapDistance;
	}

	private void Enter(WMSection section, bool next)
	{
		if (next && section == raceWay.First)
		{
			reachCounter++;
			// Only a new furthest lap is reported, so backing over the line and crossing it again
			// does not count twice.
			if (reachCounter > reachMax)
			{
				reachMax = reachCounter;
				currentLap = reachCounter;
				if (reachCounter > 0 && lapChanged != null)
				{
					lapChanged(reachCounter);
				}
			}
		}
		else if (!next && current == raceWay.First)
		{
			reachCounter--;
		}
		current = section;
		if (car != null)
		{
			car.OnSectionChanged(next);
		}
	}

	/// <summary>
	/// Puts the car on the nearest section; a car in the second half of the lap is taken to be
	/// behind the start line.
	/// </summary>
	private void Locate(Vector3 position)
	{
		float best = float.MaxValue;
		foreach (WMSection s in raceWay.sections)
		{
			float along = Mathf.Clamp(Along(s, position), 0f, s.length);
			float d = (raceWay.Center(s) + Direction(s) * along - position).sqrMagnitude;
			if (d < best)
			{
				best = d;
				current = s;
			}
		}
		reachCounter = current.distance > raceWay.RoadLength * 0.5f ? -1 : 0;
		reachMax = reachCounter;
		currentLap = reachCounter;
	}

	private float Along(WMSection s, Vector3 position)
	{
		return Vector3.Dot(position - raceWay.Center(s), Direction(s));
	}

	private Vector3 Direction(WMSection s)
	{
		Vector3 d = raceWay.Center(s.Next) - raceWay.Center(s);
		d.y = 0f;
		return d.normalized;
	}
}
