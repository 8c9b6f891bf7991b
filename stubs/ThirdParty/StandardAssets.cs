// Stands in for the Unity standard assets src uses on this machine: the MotionBlur and RadialBlur
// camera image effects (they keep their settings and draw nothing) and the Car Tutorial's
// Skidmarks (it keeps the marks laid, without building a mesh).
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount = 0.8f;
	public bool extraBlur = false;
}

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
	struct MarkSection
	{
		public Vector3 pos;
		public Vector3 normal;
		public float intensity;
		public int lastIndex;
	}

	public int maxMarks = 256;

	MarkSection[] marks;
	int numMarks = 0;

	/// <summary>Marks laid since the start (the newest maxMarks are kept).</summary>
	public int Count { get { return numMarks; } }

	/// <summary>Lays a mark joined to the one at lastIndex (-1: a new trail); returns its index, -1 when intensity is 0 or less.</summary>
	public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
	{
		if (intensity <= 0f) return -1;
		if (intensity > 1f) intensity = 1f;
		if (marks == null || marks.Length != maxMarks) marks = new MarkSection[maxMarks];

		MarkSection mark;
		mark.pos = pos;
		mark.normal = normal;
		mark.intensity = intensity;
		mark.lastIndex = lastIndex;
		marks[numMarks % maxMarks] = mark;
		numMarks++;
		return numMarks - 1;
	}
}
