using UnityEngine;

/// <summary>
/// A level. Rewards follow from one base coin amount; stars and the best time are progress kept
/// in PlayerPrefs (KEY_STARS, KEY_RECORD_TIME in hundredths of a second).
/// </summary>
public class LevelInfo {
	public const string KEY_STARS = "LEVEL_STARS_";
	public const string KEY_RECORD_TIME = "LEVEL_RECORD_TIME_";

	private int mId;
	private int mGID;
	private int mChapterId;
	private TrackInfo mTrackInfo;
	private LevelTypeConfig mRaceType;
	private bool mIsReverse;
	private int mRoundAmount;
	private int mRewardCoin;
	private float[] mTimeLimits;

	public int mFirstPassEXPCoin = 1;
	public int mOneEXPCoin = 0;
	public int mTwoEXPCoin = 0;
	public int mThreeEXPCoin = 1;

	public LevelInfo(int id, int gid, int chapterId, TrackInfo track, LevelTypeConfig raceType, bool isReverse, int roundAmount, int rewardCoin, float timeLimit){
		mId = id;
		mGID = gid;
		mChapterId = chapterId;
		mTrackInfo = track;
		mRaceType = raceType;
		mIsReverse = isReverse;
		mRoundAmount = roundAmount;
		mRewardCoin = rewardCoin;
		mTimeLimits = new float[] { timeLimit, timeLimit + 10f, timeLimit + 20f };
	}

	public int Id{
		get{ return mId; }
	}

	public int GID{
		get{ return mGID; }
	}

	public int ChapterId{
		get{ return mChapterId; }
	}

	public bool IsReverse{
		get{ return mIsReverse; }
	}

	public int RoundAmount{
		get{ return mRoundAmount; }
	}

	public TrackInfo TrackInfo{
		get{ return mTrackInfo; }
	}

	public LevelTypeConfig RaceType{
		get{ return mRaceType; }
	}

	/// <summary>
	/// Stars earned so far, 0 to 3.
	/// </summary>
	public int UnlockStars{
		get{ return PlayerPrefs.GetInt(KEY_STARS + mId, 0); }
	}

	/// <summary>
	/// Best time in seconds; 0 while there is none.
	/// </summary>
	public float RecordTime{
		get{ return PlayerPrefs.GetInt(KEY_RECORD_TIME + mId, 0) / 100f; }
	}

	/// <summary>
	/// Time limits for 3, 2 and 1 stars, best first.
	/// </summary>
	public float[] TimeLimitPassStandard{
		get{ return mTimeLimits; }
	}

	public int FirstPassRewardCoin{
		get{ return mRewardCoin * 2; }
	}

	public int FirstPassRewardSkilPoint{
		get{ return 2; }
	}

	public int RecordRewardCoin{
		get{ return mRewardCoin; }
	}

	public int RecordRewardSkillPoint{
		get{ return 1; }
	}

	/// <summary>
	/// Coins for 3, 2 and 1 stars, best first.
	/// </summary>
	public int[] StarRewardCoin{
		get{ return new int[] { mRewardCoin * 3, mRewardCoin * 2, mRewardCoin }; }
	}

	public int[] StarRewardSkillPoint{
		get{ return new int[] { 3, 2, 1 }; }
	}

	/// <summary>
	/// The first-pass skill points are taken once the level has been passed.
	/// </summary>
	public bool IsSkillPointObtained{
		get{ return GameSettings.GetLevelFirstPass(mId) == 1; }
	}

	public bool IsSkillPointObtainedByPlay{
		get{ return GameSettings.GetLevelPlayCount(mId) > 0; }
	}
}
