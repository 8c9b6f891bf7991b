using UnityEngine;

/// <summary>
/// A part of a screen that moves in and out; time is the length of the move in seconds. The
/// placeholder art has no motion, so In shows the part and Out hides it.
/// </summary>
public class AnimationWidget : MonoBehaviour
{
	public float time = 0.3f;

	public void In()
	{
		gameObject.SetActive(true);
	}

	public void Out()
	{
		gameObject.SetActive(false);
	}
}
