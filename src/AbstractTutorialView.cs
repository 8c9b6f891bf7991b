using UnityEngine;

/// <summary>
/// One lesson of the tutorial race, a child of the tutorial panel that TutorialController shows
/// in turn. When done, the next lesson waits until the player's car has raced to showDistance.
/// </summary>
public class AbstractTutorialView : MonoBehaviour
{
	protected TutorialController tc;

	protected float showDistance;

	private float shownTime;

	/// <summary>
	/// Times this lesson was shown, over all races.
	/// </summary>
	protected int ShowCount
	{
		get { return PlayerPrefs.GetInt(KeyShowCount, 0); }
	}

	public float ShowDistance
	{
		get { return showDistance; }
	}

	private string KeyShowCount
	{
		get { return "TUTORIAL_SHOW_" + GetType().Name; }
	}

	public void Setup(TutorialController controller)
	{
		tc = controller;
	}

	public virtual bool NeedShow()
	{
		return true;
	}

	public void Show()
	{
		PlayerPrefs.SetInt(KeyShowCount, ShowCount + 1);
		shownTime = Time.realtimeSinceStartup;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// The player did what the lesson asks.
	/// </summary>
	public void StepDone()
	{
		tc.OnStepDone(this);
	}

	/// <summary>
	/// The lesson has been shown longer than the seconds (real time: the race stands still).
	/// </summary>
	public bool CheckPasstime(float seconds)
	{
		return Time.realtimeSinceStartup - shownTime > seconds;
	}
}
