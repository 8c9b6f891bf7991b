using UnityEngine;

/// <summary>
/// The result screen after a race of the selected level (NewPanelWinManager on the same object
/// shows the win rewards). A win pays the coins of its stars, of a first pass and of a new record;
/// the video button pays them again. needShowBenefit: [0] first pass, [1] unused, [2] new record.
/// </summary>
public class NewResultView : MonoBehaviour
{
	public bool[] needShowBenefit = new bool[3];

	/// <summary>
	/// The panel the reward toasts open over.
	/// </summary>
	public GameObject parentPan;

	public GameObject panelWin;
	public GameObject panelLose;

	public UILabel labelStanding;

	public LabelButtonWidget btnContinue;
	public LabelButtonWidget btnRetry;

	private bool isWin;

	private int coins;

	private int expCoins;

	public bool IsCurrentWin
	{
		get { return isWin; }
	}

	/// <summary>
	/// Opens the result screen: standing is 0 for the first place; star (1 to 3) counts for a win;
	/// nameNO1 and timeNO1 are the winner's name and time.
	/// </summary>
	public static NewResultView Show(bool win, int standing, int star, string nameNO1, string timeNO1, bool firstPass, bool newRecord)
	{
		NewResultView view = ComponentConstant.CreateUnder(Constant.RES_VIEW_RESULT, null).GetComponent<NewResultView>();
		view.needShowBenefit[0] = firstPass;
		view.needShowBenefit[2] = newRecord;
		view.Init(win, standing, star, nameNO1, timeNO1);
		// A game is over (the first is the tutorial race): the main menu may bring up the sign-in.
		PlayerPrefs.SetInt("EnterGameOver", 1);
		return view;
	}

	private void Init(bool win, int standing, int star, string nameNO1, string timeNO1)
	{
		isWin = win;
		GetComponent<NewBtnCarModelManager>().isWin = win;
		GetComponent<ShowCarModelInExam>().Show(win);
		labelStanding.text = string.Format(i18n.GetString(16), standing + 1);
		panelWin.SetActive(win);
		panelLose.SetActive(!win);
		// While the tutorial goes on (after its race), the main menu leads the player to the garage.
		btnContinue.SetDelegate((GameObject button) => SceneConstant.ShowCommonScene(
			AdController.instance.tutorialMode == TutorialMode.over ? SceneConstant.VIEW_LEVEL : SceneConstant.VIEW_MAIN));
		btnRetry.SetDelegate((GameObject button) => LevelInfoController.StartRace(LevelInfoManager.GetSelectedLevelInfo()));
		if (!win)
		{
			return;
		}
		LevelInfo info = LevelInfoManager.GetSelectedLevelInfo();
		NewPanelWinManager panel = GetComponent<NewPanelWinManager>();
		panel.init(info, star, nameNO1, timeNO1);
		UIEventListener.Get(panel.videoButton).onClick = DoubleReward;
		coins = info.StarRewardCoin[3 - star] + (needShowBenefit[0] ? info.FirstPassRewardCoin : 0) + (needShowBenefit[2] ? info.RecordRewardCoin : 0);
		int[] starEXPCoin = { info.mOneEXPCoin, info.mTwoEXPCoin, info.mThreeEXPCoin };
		// The panel has already added these EXP coins; the video doubles them.
		expCoins = starEXPCoin[star - 1] + (needShowBenefit[0] ? info.mFirstPassEXPCoin : 0);
		Pay(coins, 0);
	}

	private void Pay(int coin, int expCoin)
	{
		GameSettings.AddCountCoin(coin);
		GameSettings.AddCountEXPCoin(expCoin);
		RewardToastManager.toastItem.Clear();
		RewardToastManager.toastItem.Add(new reItem(rewardType.Coin, coin, -1));
		if (expCoin > 0)
		{
			RewardToastManager.toastItem.Add(new reItem(rewardType.EXPCoin, expCoin, -1));
		}
		RewardToastManager.RewardToast(parentPan);
	}

	private void DoubleReward(GameObject button)
	{
		AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd06, 8, () => {
			Pay(coins, expCoins);
			GetComponent<NewPanelWinManager>().AfterVideo();
		});
	}
}
