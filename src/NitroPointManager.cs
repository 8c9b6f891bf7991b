using UnityEngine;

/// <summary>
/// The nitro pickups along the track (trigger objects on layer 12). An eaten pickup hides and
/// comes back after RESPAWN_TIME seconds.
/// </summary>
public class NitroPointManager : MonoBehaviour
{
	public const int LAYER_NITRO = 12;

	private const float RESPAWN_TIME = 5f;

	public GameObject[] points;

	private float[] respawnTimes;

	public bool IsNitroPointExists(int index)
	{
		return points != null && index >= 0 && index < points.Length && points[index] != null;
	}

	public void Eat(GameObject nitro)
	{
		int index = System.Array.IndexOf(points, nitro);
		if (index < 0)
		{
			return;
		}
		if (respawnTimes == null)
		{
			respawnTimes = new float[points.Length];
		}
		nitro.SetActive(false);
		respawnTimes[index] = RESPAWN_TIME;
	}

	private void Update()
	{
		if (respawnTimes == null)
		{
			return;
		}
		for (int i = 0; i < respawnTimes.Length; i++)
		{
			if (respawnTimes[i] > 0f)
			{
				respawnTimes[i] -= Time.deltaTime;
				if (respawnTimes[i] <= 0f)
				{
					points[i].SetActive(true);
				}
			}
		}
	}
}
