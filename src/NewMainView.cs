/*
 * Runs the main menu: it wires the sign-in and gift buttons and, once per process, decides whether
 * to open a gift or leave room for the daily sign-in. CheckSignin shows the sign-in dialog after
 * the tutorial when a new day has started, and the static isShowed flag keeps it from showing
 * twice until BackToMainView clears it. ShowExamMode checks the current car, plays the view's exit
 * animation and then switches scenes.
 */
using System;
using UnityEngine;

public class NewMainView : AbstractController
{
	public LabelButtonWidget btnExam;
	public LabelButtonWidget btnUserInfo;
	public LabelButtonWidget btnGiftFirst;
	public LabelButtonWidget btnGiftSecond;
	public LabelButtonWidget btnSign;
	public DrawerAnimationWidget panelAvatar;
	public DrawerAvatar drawerAvatar;

	/// <summary>
	/// Static so it survives scene reloads. Awake sets it to 0 on the first pass, so the
	/// gift-or-sign-in choice is made once per run.
	/// </summary>
	public static int openGame = 1;

	private static bool isShowed;

	private PanMainView mainview;

	private void Awake()
	{
		// Seeds the timestamp ShowGift compares against when no value is stored yet.
		if (PlayerPrefs.GetString("LastEnterGame", string.Empty) == string.Empty)
		{
			PlayerPrefs.SetString("LastEnterGame", DateTime.Now.ToString());
		}
		mainview = gameObject.GetComponent<PanMainView>();
		btnSign.SetDelegate(Btn_Sign);
		btnGiftFirst.SetDelegate(ShowGiftFirst);
		btnGiftSecond.SetDelegate(ShowGiftFirst_2);
		if (openGame == 1)
		{
			TimeSpan timeSpan = DateTime.Now.Date - DateTime.Parse(GameSettings.SignInDataTime);
			// When a sign-in is due on this launch the gift is skipped, so the two popups do not
			// open together.
			if (timeSpan.Days > 0 && !isShowed && GameSettings.LoginDayCount > 0)
			{
				openGame = 0;
			}
			else
			{
				ShowGift();
				openGame = 0;
			}
		}
	}

	private void Start()
	{
		btnUserInfo.SetLabel(GameSettings.HeroName);
		btnUserInfo.SetFGImg("Avatar_" + GameSettings.AvatarIndex);
		drawerAvatar.delupdate = UpdateUserInfo;
		CheckSignin();
	}

	private void CheckSignin()
	{
		// A first game, or a missing EnterGameOver flag, only clears IsFirstGame to -1; no sign-in
		// is offered on that pass.
		if (GameSettings.IsFirstGame > 0 || PlayerPrefs.GetInt("EnterGameOver", 0) == 0)
		{
			GameSettings.IsFirstGame = -1;
		}
		else
		{
			if (AdController.instance.tutorialMode != TutorialMode.over)
			{
				return;
			}
			Debug.Log("get SignInDataTime");
			TimeSpan timeSpan = DateTime.Now.Date - DateTime.Parse(GameSettings.SignInDataTime);
			if (timeSpan.Days > 0 && !isShowed && GameSettings.LoginDayCount > 0)
			{
				SignInController.ShowSignIn(this, BackToMainView);
				isShowed = true;
			}
		}
	}

	private void Btn_Sign(GameObject go)
	{
		AudioManager.instance.PlayButtonOnClick();
		SignInController.ShowSignIn(this, BackToMainView);
		isShowed = true;
	}

	public void ShowGift()
	{
		int giftId = PlayerPrefs.GetInt("GiftId_", 0);
		// When LastEnterGame plus LastEnterGameTime hours already lies in the past, the timestamp
		// is renewed and the video bag shows instead of a gift.
		if (DateTime.Compare(DateTime.Parse(PlayerPrefs.GetString("LastEnterGame", DateTime.Now.ToString())).AddHours(AdController.instance.LastEnterGameTime), DateTime.Now) < 0)
		{
			PlayerPrefs.SetString("LastEnterGame", DateTime.Now.ToString());
			GiftShowManager.instance.ShowVideoBag(null, 2);
			return;
		}
		// Rotates through three gift shop entries (73 to 75), starting at the stored GiftId_. For
		// example, with GiftId_ 1 the checks go to entries 74, 75 and 73; if 74 is not owned,
		// popup 2 opens and 2 is stored, so the next call starts at entry 75.
		for (int i = 0; i < 3; i++)
		{
			int index = (giftId + i) % 3;
			ShopInfo shopInfo = ShopInfoData.datas[index + 73];
			if (!shopInfo.IsGot)
			{
				GiftShowManager.instance.ShowGiftPopup(index + 1, null);
				PlayerPrefs.SetInt("GiftId_", index + 1);
				break;
			}
		}
	}

	public void ShowExamMode(GameObject button)
	{
		AudioManager.instance.PlayButtonOnClick();
		// Proceeds only when the car is not under repair and CarState is above zero. A locked
		// paint falls back to paint 0 before leaving.
		if (CarInfoManager.GetCurrentCarInfo().RepairState != repairState.repair_ing && CarInfoManager.GetCurrentCarInfo().CarState > 0)
		{
			if (CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked)
			{
				CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
				if (UnityEngine.Object.FindObjectOfType<PanMainView>() != null)
				{
					UnityEngine.Object.FindObjectOfType<PanMainView>().UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().PaintArray[0]);
				}
			}
			DelayLoadNextScene();
		}
	}

	public void DelayLoadNextScene()
	{
		mainview.MoveOut();
		if (mainview.animationWidget != null && mainview.animationWidget.Length > 0)
		{
			// Waits for the first exit animation minus 0.2 s, with a floor of 0.1 s. For example,
			// time 0.5 gives 0.3 s and time 0.2 gives 0.1 s. Invoke finds LoadNextScene by name,
			// so that method name must stay.
			Invoke("LoadNextScene", (mainview.animationWidget[0].time - 0.2f > 0f) ? (mainview.animationWidget[0].time - 0.2f) : 0.1f);
		}
		else
		{
			Invoke("LoadNextScene", 0.1f);
		}
	}

	public void LoadNextScene()
	{
		SceneConstant.ReplaceScene(this, SceneConstant.VIEW_MAIN, SceneConstant.VIEW_EXAM);
	}

	private void BackToMainView(GameObject obj)
	{
		isShowed = false;
	}

	private void ShowGiftFirst(GameObject go)
	{
		GiftShowManager.instance.ShowGiftPopup(1, null);
	}

	private void ShowGiftFirst_2(GameObject go)
	{
		GiftShowManager.instance.ShowGiftPopup(3, null);
	}

	public void UpdateUserInfo(GameObject obj)
	{
		btnUserInfo.SetFGImg("Avatar_" + GameSettings.AvatarIndex);
		btnUserInfo.SetLabel(GameSettings.HeroName);
	}

	private void HideArchive(GameObject btn)
	{
		ComponentConstant.RemoveDialogArchive();
	}
}
