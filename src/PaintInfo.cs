using UnityEngine;

/// <summary>
/// A car paint. A paint marked locked in the table costs mPrice coins once (CarInfo.ChangePaint);
/// its lock is kept in PlayerPrefs under Constant.GetKeyCarPaintLocked.
/// </summary>
public class PaintInfo {
	private int mId;
	private int mGID;
	private bool mLocked;
	private int mPrice;

	public PaintInfo(int id, int gid, bool locked, int price){
		mId = id;
		mGID = gid;
		mLocked = locked;
		mPrice = price;
	}

	public int Id{
		get{ return mId; }
	}

	public int GID{
		get{ return mGID; }
	}

	public int Price{
		get{ return mPrice; }
	}

	/// <summary>
	/// True for a paint locked in the table that has not been bought. Bought paints read -1
	/// under their key, as GameSettings.GetPaintLocked expects.
	/// </summary>
	public bool IsLocked{
		get{ return mLocked && PlayerPrefs.GetInt(Constant.GetKeyCarPaintLocked(mId), 1) != -1; }
	}

	/// <summary>
	/// A paint that was locked in the table and has been bought.
	/// </summary>
	public bool IsBought{
		get{ return mLocked && !IsLocked; }
	}
}
