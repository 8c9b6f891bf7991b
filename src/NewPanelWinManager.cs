/*
 * Fills the race win panel with reward rows and animates the amounts. InitStar always fills row 0
 * with the star reward. It adds a first-pass row and a new-record row as
 * NewResultView.needShowBenefit flags them, and it adds the EXP coins to GameSettings at once.
 * When the last used row's tween finishes, Delay starts a coroutine that counts each label up over
 * addCount ticks. AfterVideo later rewrites the labels with doubled amounts.
 */
using System.Collections;
using UnityEngine;

public class NewPanelWinManager : MonoBehaviour
{
	public static NewPanelWinManager instance;

	public GameObject[] rewards;

	public UILabel nameNO1;

	public UILabel timeNO1;

	public int stars;

	public UILabel[] rewardslable1;

	public UILabel[] rewardslable2;

	public UILabel[] rewardslable3;

	private int count;

	private NewResultView resultview;

	private int coins1;

	private int coins2;

	private int coins3;

	private int EXPCoin1;

	private int EXPCoin2;

	public GameObject videoButton;

	public GameObject[] starsobj;

	private void Awake()
	{
		// Keeps the first instance; later ones still run but do not replace it.
		if (instance == null)
		{
			instance = this;
		}
		resultview = GetComponent<NewResultView>();
	}

	public void init(LevelInfo info, int star, string name, string time)
	{
		stars = star;
		// Turns on only the first star objects; it never hides any.
		for (int i = 0; i < star; i++)
		{
			starsobj[i].SetActive(value: true);
		}
		InitStar(info, star);
		nameNO1.text = name;
		timeNO1.text = time;
		// On the tutorial level, labels 2 and 4 of every row are hidden, just as AfterVideo hides
		// them.
		if (LevelInfoManager.GetSelectedLevelInfo().Id == RaceConst.TUTORIAL_LEVEL_ID)
		{
			rewardslable1[2].gameObject.SetActive(value: false);
			rewardslable2[2].gameObject.SetActive(value: false);
			rewardslable3[2].gameObject.SetActive(value: false);
			rewardslable1[4].gameObject.SetActive(value: false);
			rewardslable2[4].gameObject.SetActive(value: false);
			rewardslable3[4].gameObject.SetActive(value: false);
		}
	}

	public void InitStar(LevelInfo info, int star)
	{
		coins1 = 0;
		coins2 = 0;
		coins3 = 0;
		EXPCoin1 = 0;
		EXPCoin2 = 0;
		rewards[0].SetActive(value: true);
		rewardslable1[0].text = star + " Stars";
		rewardslable1[1].text = string.Empty;
		// EXP coins come from the field for the star count and only when nonzero; otherwise the
		// EXP label's parent is hidden and EXPCoin1 stays 0.
		if (star == 3 && info.mThreeEXPCoin != 0)
		{
			rewardslable1[3].text = string.Empty;
			EXPCoin1 = info.mThreeEXPCoin;
		}
		else if (star == 2 && info.mTwoEXPCoin != 0)
		{
			rewardslable1[3].text = string.Empty;
			EXPCoin1 = info.mTwoEXPCoin;
			rewardslable1[3].transform.parent.gameObject.SetActive(value: true);
		}
		else if (star == 1 && info.mOneEXPCoin != 0)
		{
			rewardslable1[3].text = string.Empty;
			EXPCoin1 = info.mOneEXPCoin;
			rewardslable1[3].transform.parent.gameObject.SetActive(value: true);
		}
		else
		{
			rewardslable1[3].transform.parent.gameObject.SetActive(value: false);
		}
		GameSettings.AddCountEXPCoin(EXPCoin1);
		// The index counts down from three stars: 3 stars read index 0, 2 stars index 1 and 1 star
		// index 2.
		coins1 = info.StarRewardCoin[3 - star];
		count = 1;
		if (resultview.needShowBenefit[0])
		{
			rewards[1].SetActive(value: true);
			rewardslable2[0].text = "First Pass";
			rewardslable2[1].text = string.Empty;
			if (info.mFirstPassEXPCoin != 0)
			{
				rewardslable2[3].text = string.Empty;
				EXPCoin2 = info.mFirstPassEXPCoin;
			}
			else
			{
				rewardslable2[3].transform.parent.gameObject.SetActive(value: false);
			}
			GameSettings.AddCountEXPCoin(EXPCoin2);
			coins2 = info.FirstPassRewardCoin;
			count = 2;
		}
		// The new-record reward takes the next free row: row 1 when there was no first-pass row,
		// otherwise row 2. count ends as the number of rows used.
		if (resultview.needShowBenefit[2])
		{
			if (count == 1)
			{
				rewards[1].SetActive(value: true);
				rewardslable2[0].text = "New Record";
				rewardslable2[1].text = string.Empty;
				rewardslable2[3].transform.parent.gameObject.SetActive(value: false);
				coins2 = info.RecordRewardCoin;
				count = 2;
			}
			else if (count == 2)
			{
				rewards[2].SetActive(value: true);
				rewardslable3[0].text = "New Record";
				rewardslable3[1].text = string.Empty;
				rewardslable3[3].transform.parent.gameObject.SetActive(value: false);
				coins3 = info.RecordRewardCoin;
				count = 3;
			}
		}
		// Counting starts when the last visible row finishes its slide-in tween.
		if (count == 1)
		{
			EventDelegate.Add(rewards[0].GetComponent<TweenPosition>().onFinished, Delay);
		}
		else if (count == 2)
		{
			EventDelegate.Add(rewards[1].GetComponent<TweenPosition>().onFinished, Delay);
		}
		else if (count == 3)
		{
			EventDelegate.Add(rewards[2].GetComponent<TweenPosition>().onFinished, Delay);
		}
	}

	public void Delay()
	{
		AddCoinsDelay();
		AudioManager.instance.PlayAddCoin();
	}

	public void AddCoinsDelay()
	{
		// Sets the amount added per tick so each label nears its total after addCount ticks. For
		// example, 100 coins with addCount 20 gives 5 per tick.
		float sp1 = coins1 / AdController.instance.addCount;
		float sp2 = coins2 / AdController.instance.addCount;
		float sp3 = coins3 / AdController.instance.addCount;
		float sp4 = EXPCoin1 / AdController.instance.addCount;
		float sp5 = EXPCoin2 / AdController.instance.addCount;
		StartCoroutine(DelayAddCoins(sp1, sp2, sp3, sp4, sp5));
	}

	private IEnumerator DelayAddCoins(float sp1, float sp2, float sp3, float sp4, float sp5)
	{
		int tick = 0;
		float coin_1 = 0f;
		float coin_2 = 0f;
		float coin_3 = 0f;
		float expcoin_1 = 0f;
		float expcoin_2 = 0f;
		// Each tick shows the truncated running value and then waits spaceTime seconds.
		while (tick < (int)AdController.instance.addCount)
		{
			coin_1 += sp1;
			rewardslable1[1].text = ((int)coin_1).ToString();
			coin_2 += sp2;
			rewardslable2[1].text = ((int)coin_2).ToString();
			coin_3 += sp3;
			rewardslable3[1].text = ((int)coin_3).ToString();
			expcoin_1 += sp4;
			rewardslable1[3].text = ((int)expcoin_1).ToString();
			expcoin_2 += sp5;
			rewardslable2[3].text = ((int)expcoin_2).ToString();
			tick++;
			yield return new WaitForSeconds(AdController.instance.spaceTime);
		}
		// After the loop the exact totals are written, so any rounding left by truncation is not
		// shown.
		rewardslable1[1].text = coins1.ToString();
		coin_2 += sp2;
		rewardslable2[1].text = coins2.ToString();
		coin_3 += sp3;
		rewardslable3[1].text = coins3.ToString();
		expcoin_1 += sp4;
		rewardslable1[3].text = EXPCoin1.ToString();
		expcoin_2 += sp5;
		rewardslable2[3].text = EXPCoin2.ToString();
		StopCoroutine(DelayAddCoins(0f, 0f, 0f, 0f, 0f));
	}

	private void Update()
	{
	}

	/// <summary>
	/// Hides the video button and shows twice each stored amount. It only changes labels and adds
	/// nothing to GameSettings.
	/// </summary>
	public void AfterVideo()
	{
		videoButton.SetActive(value: false);
		rewardslable1[1].text = (coins1 * 2).ToString();
		rewardslable2[1].text = (coins2 * 2).ToString();
		rewardslable3[1].text = (coins3 * 2).ToString();
		rewardslable1[3].text = (EXPCoin1 * 2).ToString();
		rewardslable2[3].text = (EXPCoin2 * 2).ToString();
		rewardslable1[2].gameObject.SetActive(value: false);
		rewardslable2[2].gameObject.SetActive(value: false);
		rewardslable3[2].gameObject.SetActive(value: false);
		rewardslable1[4].gameObject.SetActive(value: false);
		rewardslable2[4].gameObject.SetActive(value: false);
		rewardslable3[4].gameObject.SetActive(value: false);
	}
}
