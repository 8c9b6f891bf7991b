/// <summary>
/// Easing curves: t is the time so far, b the start value, c the change and d the duration.
/// </summary>
public static class Easing
{
	public static float OutCubic(float t, float b, float c, float d)
	{
		t = t / d - 1;
		return c * (t * t * t + 1) + b;
	}
}
