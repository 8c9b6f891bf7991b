// Stands in for the Unity standard assets src uses on this machine: the MotionBlur and RadialBlur
// camera image effects (they draw nothing; RadialBlur keeps its settings) and the Car Tutorial's
// Skidmarks (it numbers the marks laid, without keeping them or building a mesh).
using UnityEngine;

public class MotionBlur : MonoBehaviour { }

public class RadialBlur : MonoBehaviour
{
	public float SampleDist = 1f;
	public float SampleStrength = 2.2f;

	/// <summary>Puts the default settings back.</summary>
	public void Reset()
	{
		SampleDist = 1f;
		SampleStrength = 2.2f;
	}

	/// <summary>Image effects always run here.</summary>
	public bool IsSupported()
	{
		return true;
	}
}

public class Skidmarks : MonoBehaviour
{
	int numMarks = 0;

	/// <summary>Lays a mark joined to the one at lastIndex (-1: a new trail); returns its index, -1 when intensity is 0 or less.</summary>
	public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
	{
		if (intensity <= 0f) return -1;
		return numMarks++;
	}
}
