using System;
using UnityEngine;

/// <summary>
/// A car. Its shop entries are ShopInfoData.datas[ShopInfoData.SHOP_CAR_FIRST + 4 * id] (buy)
/// and the three after it (upgrades to levels 1 to 3). Lock and paint choice are kept in
/// PlayerPrefs under the Constant.GetKeyCar* names, the level under KEY_LEVEL.
/// </summary>
public class CarInfo {
	public const int BUY_FREE = 0;
	public const int BUY_COIN = 1;
	/// <summary>
	/// Bought and upgraded with EXP coins.
	/// </summary>
	public const int BUY_EXP = 2;
	/// <summary>
	/// Unlocked by watching videos in the garage, or bought with coins.
	/// </summary>
	public const int BUY_VIDEO = 3;

	public const int MAX_LEVEL = 3;
	public const int SPEED_PER_LEVEL = 10;
	public const int PAINT_PRICE = 3000;
	public const string KEY_LEVEL = "CAR_LEVEL_";

	private int mId;
	private int mGID;
	private string mAlias;
	private string mName;
	private string mSpriteName;
	private CarClassType mClassType;
	private int mBuyType;
	private int mVideoTimes;
	internal int mTopSpeed;
	internal int mAccel;
	private PaintInfo[] mPaints;

	public CarInfo(int id, int gid, string alias, string name, CarClassType classType, int buyType, int videoTimes, int topSpeed, int accel){
		mId = id;
		mGID = gid;
		mAlias = alias;
		mName = name;
		mSpriteName = "Icon" + alias;
		mClassType = classType;
		mBuyType = buyType;
		mVideoTimes = videoTimes;
		mTopSpeed = topSpeed;
		mAccel = accel;
		// Three paints a car; the third is locked until bought.
		mPaints = new PaintInfo[] {
			new PaintInfo(id * 3, 22001 + id * 3, false, 0),
			new PaintInfo(id * 3 + 1, 22002 + id * 3, false, 0),
			new PaintInfo(id * 3 + 2, 22003 + id * 3, true, PAINT_PRICE)
		};
	}

	public int Id{
		get{ return mId; }
	}

	public int GID{
		get{ return mGID; }
	}

	/// <summary>
	/// Name of the car's model (CarFacotry).
	/// </summary>
	public string Alias{
		get{ return mAlias; }
	}

	public string CarName{
		get{ return mName; }
	}

	public string CarSpriteName{
		get{ return mSpriteName; }
	}

	public CarClassType ClassType{
		get{ return mClassType; }
	}

	public int BuyType{
		get{ return mBuyType; }
	}

	/// <summary>
	/// The EXP price for a BUY_EXP car, else the number of videos that unlock it.
	/// </summary>
	public int VideoTimesOrEXPCoin{
		get{ return mBuyType == BUY_EXP ? BuyShopInfo.BuyInfo.price : mVideoTimes; }
	}

	public ShopInfo BuyShopInfo{
		get{ return ShopInfoData.datas[ShopInfoData.SHOP_CAR_FIRST + 4 * mId]; }
	}

	/// <summary>
	/// A free car starts unlocked, every other one locked.
	/// </summary>
	public bool IsLocked{
		get{ return PlayerPrefs.GetInt(Constant.GetKeyCarLocked(mId), mBuyType == BUY_FREE ? -1 : 1) == 1; }
		set{ GameSettings.SetCarLocked(this, value); }
	}

	/// <summary>
	/// Above 0 when the car can race, which takes only that it is unlocked.
	/// </summary>
	public int CarState{
		get{ return IsLocked ? 0 : 1; }
	}

	/// <summary>
	/// Cars do not wear out here, so none ever needs a repair.
	/// </summary>
	public repairState RepairState{
		get{ return repairState.noNeedRepair; }
	}

	public PaintInfo[] PaintArray{
		get{ return mPaints; }
	}

	/// <summary>
	/// Upgrade level, 0 to MAX_LEVEL.
	/// </summary>
	public int Level{
		get{ return PlayerPrefs.GetInt(KEY_LEVEL + mId, 0); }
	}

	public float CurrentMaxSpeed{
		get{ return CarInfoManager.GetCarMaxSpeed(mId, Level); }
	}

	public PaintInfo GetCurrentSelectedPaint(){
		return mPaints[GameSettings.GetIndexCarPaint(this)];
	}

	/// <summary>
	/// Selects a paint. A locked one is bought with coins first; when the coins are short the
	/// paint stays as it was (BuyInfoModel.Pay tells so).
	/// </summary>
	public void ChangePaint(int index){
		PaintInfo paint = mPaints[index];
		if (paint.IsLocked)
		{
			if (!BuyInfoModel.Pay(BuyInfo.COIN, paint.Price))
			{
				return;
			}
			PlayerPrefs.SetInt(Constant.GetKeyCarPaintLocked(paint.Id), -1);
		}
		GameSettings.SetIndexCarPaint(this, index);
	}

	/// <summary>
	/// Buys the car at its shop price (coins or EXP coins); onSuccess runs only when it was paid.
	/// </summary>
	public void UnlockCar(MonoBehaviour controller, UIEventListener.VoidDelegate onSuccess){
		if (!IsLocked)
		{
			return;
		}
		BuyInfoModel.Buy(BuyShopInfo.BuyInfo, 3, 9999, null, msg => {
			UnlockCarImmediately(BuyInfoModel.GetItem(BuyShopInfo.BuyInfo));
			if (onSuccess != null)
			{
				onSuccess(null);
			}
		});
	}

	/// <summary>
	/// Unlocks without payment; item is the shop entry it was paid through, if any.
	/// </summary>
	public void UnlockCarImmediately(object item){
		IsLocked = false;
		ShopInfo shopInfo = item as ShopInfo;
		if (shopInfo != null)
		{
			shopInfo.IsGot = true;
		}
	}

	public void UpgradeCarByCoin(MonoBehaviour controller, UIEventListener.VoidDelegate onSuccess){
		Upgrade(BuyInfo.COIN, onSuccess);
	}

	public void UpgradeCarByEXPCoin(MonoBehaviour controller, UIEventListener.VoidDelegate onSuccess){
		Upgrade(BuyInfo.EXP, onSuccess);
	}

	/// <summary>
	/// Pays the next level's shop price in priceType; nothing happens at MAX_LEVEL or when the
	/// balance is short.
	/// </summary>
	private void Upgrade(int priceType, UIEventListener.VoidDelegate onSuccess){
		int level = Level;
		if (level >= MAX_LEVEL || !BuyInfoModel.Pay(priceType, ShopInfoData.datas[ShopInfoData.SHOP_CAR_FIRST + 4 * mId + level + 1].BuyInfo.price))
		{
			return;
		}
		PlayerPrefs.SetInt(KEY_LEVEL + mId, level + 1);
		if (onSuccess != null)
		{
			onSuccess(null);
		}
	}
}
