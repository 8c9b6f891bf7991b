using UnityEngine;
using ShopType = ShopInfoManager.ShopType;

/// <summary>
/// A shop entry. GoodAmountOrId is coins (SHOP_COIN, SHOP_GIFT), N2O (SHOP_N2O) or a car id
/// (SHOP_CAR, SHOP_UPGRADE); GoodAmountOrId2 is a gift's second amount or an upgrade's level.
/// IsGot is kept in PlayerPrefs under Constant.KEY_IS_GIFT_GOT + "_" + id.
/// </summary>
public class ShopInfo {
	private int mId;
	private int mGID;
	private ShopType mType;
	private int mGoodNameId;
	private int mHintId;
	private int mGoodAmountOrId;
	private int mGoodAmountOrId2;
	private BuyInfo mBuyInfo;

	public ShopInfo(int id, int gid, ShopType type, int goodNameId, int hintId, int goodAmountOrId, int goodAmountOrId2, BuyInfo buyInfo){
		mId = id;
		mGID = gid;
		mType = type;
		mGoodNameId = goodNameId;
		mHintId = hintId;
		mGoodAmountOrId = goodAmountOrId;
		mGoodAmountOrId2 = goodAmountOrId2;
		mBuyInfo = buyInfo;
		buyInfo.shopInfo = this;
	}

	public int Id{
		get{ return mId; }
	}

	public ShopType Type{
		get{ return mType; }
	}

	public int GoodNameId{
		get{ return mGoodNameId; }
	}

	public int HintId{
		get{ return mHintId; }
	}

	public int GoodAmountOrId{
		get{ return mGoodAmountOrId; }
	}

	public int GoodAmountOrId2{
		get{ return mGoodAmountOrId2; }
	}

	/// <summary>
	/// The real-money price in cents.
	/// </summary>
	public int PharseCurrency{
		get{ return mBuyInfo.price; }
	}

	public bool IsGot{
		get{ return PlayerPrefs.GetInt(Constant.KEY_IS_GIFT_GOT + "_" + mId, 0) == 1; }
		set{ PlayerPrefs.SetInt(Constant.KEY_IS_GIFT_GOT + "_" + mId, value ? 1 : 0); }
	}

	public BuyInfo BuyInfo{
		get{ return mBuyInfo; }
	}
}
