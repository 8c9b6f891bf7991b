using System;
using UnityEngine;

/// <summary>
/// Daily sign-in: shows the reward of the day in a row (DailyInfoData, 7 days, then again) and
/// takes it once, or twice after a video. A day missed starts the row again at day 1. delClose runs
/// when the sign-in closes, the reward taken or not.
/// </summary>
public static class SignInController
{
	public static void ShowSignIn(AbstractController parent, UIEventListener.VoidDelegate delClose)
	{
		int days = CurrentStreak();
		DailyInfo info = DailyInfoData.datas[days % DailyInfoData._ID_MAX];
		DialogCommonController dialog = ComponentConstant.CreateCommon(Constant.RES_VIEW_SIGN_IN, null,
			"Day " + (days % DailyInfoData._ID_MAX + 1), RewardText(info), (GameObject button) => Take(info, 1, days, delClose), delClose);
		DialogCommonView view = dialog.GetComponent<DialogCommonView>();
		view.delVideo = (GameObject button) => AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd06, 1, () => {
			Take(info, 2, days, delClose);
			dialog._Close();
		});
		// Today signed already: its reward shows as taken, with no button to take it again.
		if (DaysSinceSignIn() == 0)
		{
			view.btnConfirm.gameObject.SetActive(false);
			view.delVideo = null;
		}
		parent.PushView(dialog);
	}

	/// <summary>
	/// Days signed in a row before today's (today's own sign-in not counted); 0 when yesterday was
	/// missed.
	/// </summary>
	private static int CurrentStreak()
	{
		int since = DaysSinceSignIn();
		return since == 1 ? GameSettings.CountSigninContinue : (since == 0 ? GameSettings.CountSigninContinue - 1 : 0);
	}

	private static int DaysSinceSignIn()
	{
		return (DateTime.Now.Date - DateTime.Parse(GameSettings.SignInDataTime).Date).Days;
	}

	private static string RewardText(DailyInfo info)
	{
		if (info.AwardHint != string.Empty)
		{
			return info.AwardHint;
		}
		if (info.AwardType.Id == TypeInfoData._ID_TYPE_CAR)
		{
			return CarInfoManager.GetCarInfoById(info.AwardCountOrId).CarName;
		}
		return "EXP +" + (int)(info.AwardCountOrId * WealthLevelData.datas[WealthManager.GetWealthLevel()].multiples);
	}

	/// <summary>
	/// Takes the reward; delClose runs as the sign-in closes.
	/// </summary>
	private static void Take(DailyInfo info, int times, int days, UIEventListener.VoidDelegate delClose)
	{
		info.Obtain(times);
		GameSettings.CountSignIn++;
		GameSettings.CountSigninContinue = days + 1;
		GameSettings.SignInDataTime = DateTime.Now.Date.ToString();
		NewTitleBarInfoWidget.UpdateDataAfterGetReward();
		if (delClose != null)
		{
			delClose(null);
		}
	}
}
