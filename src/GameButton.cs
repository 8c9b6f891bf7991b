using UnityEngine;

/// <summary>
/// The tutorial's hold on the race: in modePause the race time stands still while a lesson waits
/// for the player's buttons; btnPauseShow marks the lessons already shown, which pause no more.
/// </summary>
public class GameButton : MonoBehaviour
{
	public btnMode mode = btnMode.modeRun;

	public bool[] btnPauseShow = new bool[0];

	/// <summary>
	/// The skip button, shown while the tutorial can be skipped.
	/// </summary>
	public GameObject btnSkip;

	public void BtnModeToModePause()
	{
		mode = btnMode.modePause;
		RaceManager.instance.StopTheTime();
	}

	public void BtnModeToModeRun()
	{
		mode = btnMode.modeRun;
		RaceManager.instance.ResumeTheTime();
	}

	public void SetButtonSkip(bool highLight)
	{
		btnSkip.SetActive(highLight);
	}
}
