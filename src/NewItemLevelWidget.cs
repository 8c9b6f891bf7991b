/*
 * Builds one selectable tile on the chapter's level grid and fills it from a LevelInfo. Create
 * loads the prefab, places it in a three-column grid under the parent and calls Init, which stores
 * the level, index and callbacks and then draws the tile through ShowInfo. UpdateInfo redraws from
 * the stored level. Clicking an unlocked tile runs ShowDetail, which records the choice in
 * LevelInfoManager and GameSettings and refreshes LevelInfoController.
 */
using UnityEngine;

public class NewItemLevelWidget : AbstractWidget
{
	private LevelInfo info;

	private int index;

	private UIEventListener.VoidDelegate delShowCarSelect;

	public GameObject panelStars;

	public UISprite[] stars;

	public UISprite imgLock;

	public UISprite imgSelected;

	public GameObject imgNormal;

	public GameObject imgSelect;

	public UILabel labelHint;

	public UILabel labelTime;

	public GameObject panelTime;

	public UILabel labelTitle;

	private AbstractController controller;

	private CommonController commonController;

	public TweenRotation[] twRo;

	public UILabel levelName;

	public UISprite levelMapBg;

	public UISprite levelIcon;

	public UISprite levelImgcircle1;

	public UISprite levelImgcircle2;

	public GameObject mode1;

	public GameObject mode2;

	public GameObject mode3;

	public UISprite typeIcon;

	public UILabel cycleNumber;

	public UISprite mask;

	public TweenAlpha maskTween;

	public GameObject lightLevel;

	private bool isLocked = true;

	private static Color COLOR_NEW = new Color(0f, 1f, 1f);

	private static Color COLOR_SPECIAL = new Color(1f, 1f, 0f, 0.8f);

	/// <summary>
	/// Does nothing when info is null. Labels, map background and panels are set for locked and
	/// unlocked levels alike.
	/// </summary>
	private void ShowInfo(LevelInfo info)
	{
		if (info != null)
		{
			if (LevelInfoManager.IsLevelLocked(info.ChapterId, info.Id))
			{
				imgLock.gameObject.SetActive(value: true);
				lightLevel.SetActive(value: false);
			}
			else
			{
				// The click handler is attached only in the unlocked branch, so a locked tile gets
				// no ShowDetail callback from here.
				SetDelegate(ShowDetail);
				imgLock.gameObject.SetActive(value: false);
				// Stars up to the earned count switch to the enabled sprite; the rest keep the
				// sprite they already had.
				for (int i = 0; i < info.UnlockStars; i++)
				{
					stars[i].spriteName = "starenable";
				}
				// Below Id 53 the highlight shows only while the next level is still locked, so it
				// marks the furthest unlocked level. At exactly 53 it always shows, and above 53
				// it is left unchanged.
				if (info.Id < 53)
				{
					if (LevelInfoManager.IsLocked(info.Id + 1))
					{
						lightLevel.SetActive(value: true);
					}
					else
					{
						lightLevel.SetActive(value: false);
					}
				}
				else if (info.Id == 53)
				{
					lightLevel.SetActive(value: true);
				}
			}
			levelMapBg.spriteName = "mini" + info.TrackInfo.TrackPic;
			if (labelTitle != null)
			{
				labelTitle.gameObject.SetActive(value: false);
			}
			// Shows the round count on both sides, e.g. RoundAmount 3 gives "3/3".
			cycleNumber.text = info.RoundAmount + "/" + info.RoundAmount;
			labelTime.text = Utils.ConvertTime2String(info.RecordTime);
			typeIcon.spriteName = GetTypeIconName(info);
			if (levelName != null)
			{
				levelName.text = info.TrackInfo.TrackName;
			}
			// Both hints use the same format string filled with track name and round count; only
			// the appended string, 92 or 91, depends on IsReverse.
			if (!info.IsReverse)
			{
				labelHint.text = string.Format(i18n.GetString(81), info.TrackInfo.TrackName, info.RoundAmount) + " " + i18n.GetString(92);
			}
			else
			{
				labelHint.text = string.Format(i18n.GetString(81), info.TrackInfo.TrackName, info.RoundAmount) + " " + i18n.GetString(91);
			}
			// The stars panel is shown either way; the time panel appears only when a record time
			// above zero exists.
			if (info.RecordTime > 0f)
			{
				panelStars.SetActive(value: true);
				panelTime.SetActive(value: true);
			}
			else
			{
				panelStars.SetActive(value: true);
				panelTime.SetActive(value: false);
			}
		}
	}

	public string GetIconName(LevelInfo info)
	{
		int trackId = info.TrackInfo.Id;
		int raceTypeId = info.RaceType.Id;
		return trackId + "_" + raceTypeId;
	}

	/// <summary>
	/// Maps race type 0, 1 and 2 to a sprite name; any other type gives an empty string.
	/// </summary>
	public string GetTypeIconName(LevelInfo info)
	{
		int raceTypeId = info.RaceType.Id;
		string result = string.Empty;
		switch (raceTypeId)
		{
		case 0:
			result = "2_1";
			break;
		case 1:
			result = "3_1";
			break;
		case 2:
			result = "1_1";
			break;
		}
		return result;
	}

	/// <summary>
	/// Builds a sprite name from a race-type prefix and the given id, e.g. race type 1 with id 2
	/// gives "q_02_2"; unknown types give an empty string.
	/// </summary>
	public string GetCircleName(LevelInfo info, int id)
	{
		int raceTypeId = info.RaceType.Id;
		string result = string.Empty;
		switch (raceTypeId)
		{
		case 0:
			result = "q_01_" + id;
			break;
		case 1:
			result = "q_02_" + id;
			break;
		case 2:
			result = "q_03_" + id;
			break;
		}
		return result;
	}

	public void UpdateInfo()
	{
		ShowInfo(info);
	}

	/// <summary>
	/// The tutorial step advances whenever the tutorial is not over, even if info is null. The
	/// three LevelInfoController calls then run after the selection is stored, so they read the new
	/// level.
	/// </summary>
	private void ShowDetail(GameObject button)
	{
		if (AdController.instance.tutorialMode != TutorialMode.over)
		{
			LevelView.instance.ShowNextTutorial();
		}
		if (info != null)
		{
			GameSettings.IndexLevelItem = index;
			LevelInfoManager.SetSelectedLevelInfo(info.Id);
			LevelInfoManager.curLevelId = info.Id;
			LevelInfoController.instance.UpdateInfo();
			LevelInfoController.instance.ShowLevelInfo();
			LevelInfoController.instance.RefreshInfo(info);
		}
	}

	protected void ShowDetailInvoke()
	{
		// Invokes the stored callback with a null button.
		delShowCarSelect(null);
	}

	/// <summary>
	/// Fields must be set before ShowInfo, because ShowDetail later reads info and index from them.
	/// </summary>
	public void Init(LevelInfo info, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect)
	{
		this.info = info;
		this.index = index;
		this.delShowCarSelect = delShowCarSelect;
		this.controller = controller;
		this.commonController = commonController;
		AdaptView();
		ShowInfo(info);
	}

	/// <summary>
	/// Shows only the mode object for this race type (0 to mode2, 1 to mode3, 2 to mode1) and
	/// repoints imgNormal and imgSelect at that object's children. Only mode1 is null-checked
	/// before mode2 and mode3 are used.
	/// </summary>
	public void SetSelectAndNormal()
	{
		if (!(mode1 == null))
		{
			mode1.SetActive(value: false);
			mode2.SetActive(value: false);
			mode3.SetActive(value: false);
			switch (info.RaceType.Id)
			{
			case 0:
				mode2.SetActive(value: true);
				imgNormal = mode2.transform.FindChild("normal2").gameObject;
				imgSelect = mode2.transform.FindChild("selceted2").gameObject;
				break;
			case 1:
				mode3.SetActive(value: true);
				imgNormal = mode3.transform.FindChild("normal3").gameObject;
				imgSelect = mode3.transform.FindChild("selceted3").gameObject;
				break;
			case 2:
				mode1.SetActive(value: true);
				imgNormal = mode1.transform.FindChild("normal1").gameObject;
				imgSelect = mode1.transform.FindChild("selceted1").gameObject;
				break;
			}
		}
	}

	public static NewItemLevelWidget Create(GameObject parent, int index, AbstractController controller, CommonController commonController, LevelInfo info, UIEventListener.VoidDelegate delShowCarSelect)
	{
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("Prefab/Chapter/Itemlevel"));
		gameObject.transform.parent = parent.transform;
		// Tiles fill rows of three: index % 3 is the column and index / 3 the row. For example,
		// index 4 gives column 1, row 1, so x = x + addx and y = y − suby. A width ratio below 0.9
		// uses the Ipad offsets and enlarges the scale by 1 / ratioWidth.
		if (Constant.ratioWidth < 0.9f)
		{
			gameObject.transform.localPosition = new Vector3(AdController.instance.levelPos.Ipad_x + AdController.instance.levelPos.Ipad_addx * (index % 3), AdController.instance.levelPos.Ipad_y - AdController.instance.levelPos.Ipad_suby * (index / 3), 0f);
			gameObject.transform.localScale = parent.transform.localScale / Constant.ratioWidth;
			gameObject.transform.localEulerAngles = parent.transform.localEulerAngles;
		}
		else
		{
			gameObject.transform.localPosition = new Vector3(AdController.instance.levelPos.Iphone_x + AdController.instance.levelPos.Iphone_addx * (index % 3), AdController.instance.levelPos.Iphone_y - AdController.instance.levelPos.Iphone_suby * (index / 3), 0f);
			gameObject.transform.localScale = parent.transform.localScale;
			gameObject.transform.localEulerAngles = parent.transform.localEulerAngles;
		}
		gameObject.GetComponent<NewItemLevelWidget>().Init(info, index, controller, commonController, delShowCarSelect);
		return gameObject.GetComponent<NewItemLevelWidget>();
	}
}
