using UnityEngine;

/// <summary>
/// The level select's controller and its level info panel: the chosen level's track, record and
/// rewards, and the start button that begins the race.
/// </summary>
public class LevelInfoController : AbstractController
{
	public static LevelInfoController instance;

	public GameObject panelInfo;

	public UILabel labelTitle;
	public UILabel labelTrack;
	public UILabel labelRecord;
	public UILabel labelReward;

	public LabelButtonWidget btnStart;
	public LabelButtonWidget btnCloseInfo;
	public LabelButtonWidget btnBack;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		PushView(this);
		btnStart.SetDelegate((GameObject button) => StartRace(LevelInfoManager.GetSelectedLevelInfo()));
		btnCloseInfo.SetDelegate((GameObject button) => HideLevelInfo());
		btnBack.SetDelegate(Back);
		HideLevelInfo();
	}

	/// <summary>
	/// Refreshes the tiles (after a choice).
	/// </summary>
	public void UpdateInfo()
	{
		foreach (NewItemLevelWidget item in GetComponentsInChildren<NewItemLevelWidget>())
		{
			item.UpdateInfo();
		}
	}

	public void ShowLevelInfo()
	{
		panelInfo.SetActive(true);
	}

	public void RefreshInfo(LevelInfo info)
	{
		labelTitle.text = (info.ChapterId + 1) + "-" + (info.Id % LevelView.LEVELS_PER_CHAPTER + 1) + " " + info.RaceType.ModeName;
		labelTrack.text = string.Format(i18n.GetString(108), info.TrackInfo.TrackName, info.RoundAmount);
		labelRecord.text = info.RecordTime > 0f ? Utils.ConvertTime2String(info.RecordTime) : "--:--.--";
		labelReward.text = "+" + info.StarRewardCoin[0];
	}

	public void HideLevelInfo()
	{
		panelInfo.SetActive(false);
	}

	public override void Back(GameObject button)
	{
		if (panelInfo.activeSelf)
		{
			HideLevelInfo();
			return;
		}
		SceneConstant.ReplaceScene(this, SceneConstant.VIEW_LEVEL, SceneConstant.VIEW_MAIN);
	}

	/// <summary>
	/// Races the level with the player's current car.
	/// </summary>
	public static void StartRace(LevelInfo info)
	{
		VehicleInfo vehicle = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
		RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(info, vehicle), vehicle, 1, true);
	}
}
