using UnityEngine;
public enum btnMode{
	modeRun,
	modePause,
};
/// <summary>
/// Welcome starts the tutorial race only in modeLevel; over is fixed at 3.
/// </summary>
public enum TutorialMode

{
	modeLevel,
	modeGetCar,
	modeUpgradeCar,
	over=3
}

public enum carPoint{
	Left,
	Middle,
	Right,
}

public enum repairState{
	needRepair,
	repair_ing,
	noNeedRepair,
}

public enum rewardType{
	None,
	EXPCoin,
	Coin,
	Car,
}

/// <summary>
/// The tutorial race's lessons (prefab Prefab/Race/_RaceTutorial, under the race screen): shows
/// the views one by one as the player's car races on, holding the race (GameButton modePause)
/// until the player does what the lesson asks. The end of the lessons moves the tutorial on.
/// </summary>
public class TutorialController : MonoBehaviour
{
	/// <summary>
	/// Least distance raced between two lessons.
	/// </summary>
	private const float STEP_GAP = 50f;

	public int viewIndex = -1;

	[HideInInspector]
	public RaceManager raceMgr;

	public AbstractTutorialView[] views;

	/// <summary>
	/// The message boxes of ShowMsgBox, by mode, each with its label.
	/// </summary>
	public GameObject[] msgBoxes;

	public UILabel[] msgLabels;

	public UIWidget screenCollider;

	private RaceUI_NGUI ui;

	private bool waiting;

	private bool suspended;

	private float nextDistance;

	public void ShowHelp(RaceUIBase raceUI)
	{
		ui = (RaceUI_NGUI)raceUI;
		raceMgr = RaceManager.instance;
		foreach (AbstractTutorialView view in views)
		{
			view.Setup(this);
		}
		foreach (AbstractTutorialView view in views)
		{
			view.gameObject.SetActive(false);
		}
		ui.gameButton.btnPauseShow = new bool[views.Length];
		ui.gameButton.SetButtonSkip(true);
		viewIndex = -1;
		nextDistance = 0f;
		waiting = true;
	}

	private void Update()
	{
		// Once the player skips, the rest pass at once.
		if (waiting && !suspended && raceMgr.Status == RaceStatus.Racing && (raceMgr.racer.PassDistance >= nextDistance || ui.skip))
		{
			ShowNext();
		}
	}

	private void ShowNext()
	{
		viewIndex++;
		// Lessons not needed, and lessons already shown or skipped, pass without holding the race.
		while (viewIndex < views.Length && (!views[viewIndex].NeedShow() || ui.gameButton.btnPauseShow[viewIndex]))
		{
			viewIndex++;
		}
		if (viewIndex >= views.Length)
		{
			Finish();
			return;
		}
		waiting = false;
		views[viewIndex].Show();
		ui.gameButton.BtnModeToModePause();
	}

	public void OnStepDone(AbstractTutorialView view)
	{
		if (viewIndex < 0 || viewIndex >= views.Length || views[viewIndex] != view || waiting)
		{
			return;
		}
		ui.gameButton.btnPauseShow[viewIndex] = true;
		view.gameObject.SetActive(false);
		foreach (GameObject box in msgBoxes)
		{
			box.SetActive(false);
		}
		nextDistance = Mathf.Max(view.ShowDistance, raceMgr.racer.PassDistance + STEP_GAP);
		waiting = true;
		if (ui.gameButton.mode == btnMode.modePause)
		{
			ui.gameButton.BtnModeToModeRun();
		}
	}

	private void Finish()
	{
		waiting = false;
		viewIndex = views.Length - 1;
		ui.gameButton.SetButtonSkip(false);
		GameSettings.TutorialId++;
		AdController.instance.RefreshMode();
	}

	/// <summary>
	/// A tap on the message box or the screen cover ends the lesson shown, but for the drift
	/// lessons, which wait for their buttons.
	/// </summary>
	public void OnTap()
	{
		if (ui.gameButton.mode == btnMode.modePause && !waiting && !(GetCurrentView() is ViewTouchDrift))
		{
			GetCurrentView().StepDone();
		}
	}

	public void Suspend()
	{
		suspended = true;
	}

	public void Continue()
	{
		suspended = false;
	}

	public AbstractTutorialView GetCurrentView()
	{
		return viewIndex >= 0 && viewIndex < views.Length ? views[viewIndex] : null;
	}

	/// <summary>
	/// Shows the message box of the mode with the texts, one a line.
	/// </summary>
	public void ShowMsgBox(int mode, params int[] stringIds)
	{
		string[] lines = new string[stringIds.Length];
		for (int i = 0; i < stringIds.Length; i++)
		{
			lines[i] = i18n.GetString(stringIds[i]);
		}
		for (int i = 0; i < msgBoxes.Length; i++)
		{
			msgBoxes[i].SetActive(i == mode);
		}
		msgLabels[mode].text = string.Join("\n", lines);
	}

	public bool isScreenInputMode()
	{
		return ui.GetInputMode() == RaceUIBase.InputMode.ScreenMode;
	}

	public void EnableScreenCollider(bool enable, float alpha)
	{
		screenCollider.gameObject.SetActive(enable);
		screenCollider.alpha = alpha;
	}

	public void ShowControl_Nitro(bool show)
	{
		ui.controlNitro.SetActive(show);
	}
}
