/// <summary>
/// How a computer rival drives: its car, top speed (km/h), pacing (AIRhythmType "Lead", "Stale"
/// or "Surpass"), contact habits, drift decay (AIRotate), nitro stock and strength group
/// (AIGroup, cast to WMCar.CarType, so -1 to 2).
/// </summary>
public class AIInfo {
	private int mCarId;
	private int mPaintId;
	private int mGroup;
	private float mRotate;
	private int mN2OAmount;
	private string mRhythmType;
	private int mCrush;
	private int mBlock;
	private int mUnfollow;
	private float mMaxSpeed;
	private int mAccele;

	public AIInfo(int carId, int paintId, int group, int rotate, int n2oAmount, string rhythmType, int crush, int block, int unfollow, int maxSpeed, int accele){
		mCarId = carId;
		mPaintId = paintId;
		mGroup = group;
		mRotate = rotate;
		mN2OAmount = n2oAmount;
		mRhythmType = rhythmType;
		mCrush = crush;
		mBlock = block;
		mUnfollow = unfollow;
		mMaxSpeed = maxSpeed;
		mAccele = accele;
	}

	public int CarId{
		get{ return mCarId; }
	}

	public int PaintId{
		get{ return mPaintId; }
	}

	/// <summary>
	/// Seconds to 100 km/h.
	/// </summary>
	public int Accele{
		get{ return mAccele; }
	}

	public float MaxSpeed{
		get{ return mMaxSpeed; }
	}

	public string AIRhythmType{
		get{ return mRhythmType; }
	}

	public int AICrush{
		get{ return mCrush; }
	}

	public int AIBlock{
		get{ return mBlock; }
	}

	public int AIUnfollow{
		get{ return mUnfollow; }
	}

	public float AIRotate{
		get{ return mRotate; }
	}

	public int AIN2OAmount{
		get{ return mN2OAmount; }
	}

	public int AIGroup{
		get{ return mGroup; }
	}
}
