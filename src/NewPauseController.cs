/*
 * Pause controller for a race. Awake hides the race countdown panel and gives the view its resume,
 * restart and quit handlers, which the view binds in its Start. Resume and restart report to
 * UMengConstant and forward to the race UI. Quit advances the tutorial step while it is below 5
 * and returns to the main view.
 */
using UnityEngine;

public class NewPauseController : AbstractController
{
	private NewPauseView pauseView;

	private void Awake()
	{
		if (Object.FindObjectOfType<RaceUI_NGUI>() != null)
		{
			Object.FindObjectOfType<RaceUI_NGUI>().countTimePanel.SetActive(value: false);
		}
		pauseView = GetComponent<NewPauseView>();
		pauseView.delResume = Resume;
		pauseView.delRestart = Restart;
		pauseView.delQuit = Quit;
	}

	private void Start()
	{
		PushView(this);
		UMengConstant.Pause();
	}

	public override void Update()
	{
		base.Update();
	}

	private void Resume(GameObject button)
	{
		if (Object.FindObjectOfType<RaceUIBase>() != null)
		{
			Object.FindObjectOfType<RaceUIBase>().SetIsPause(isPause: false);
		}
		UMengConstant.Resume();
		RaceManager.instance.raceUI.ContinueRace();
	}

	private void Restart(GameObject button)
	{
		UMengConstant.Resume();
		RaceManager.instance.raceUI.RestartRace();
	}

	private void Quit(GameObject button)
	{
		// Leaving during the tutorial counts as a step, up to 5, and refreshes the ad controller's
		// mode.
		if (GameSettings.TutorialId < 5)
		{
			GameSettings.TutorialId++;
			AdController.instance.RefreshMode();
		}
		SceneConstant.ShowCommonScene(SceneConstant.VIEW_MAIN);
	}

	/// <summary>
	/// The back action resumes the race, like the resume button.
	/// </summary>
	public override void Back(GameObject button)
	{
		Resume(null);
	}

	public static AbstractController Create()
	{
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("Prefab/View/NewViewPause"));
		return gameObject.GetComponent<NewPauseController>();
	}
}
