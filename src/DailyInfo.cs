/*
 * Describes one daily reward entry and grants it. The constructor looks up the goods type in
 * TypeInfoData.datas by index, so goodType must be a valid index there. AwardHint and Obtain both
 * scale the stored count by the multiplier of the player's current wealth level. For most types,
 * Obtain credits the scaled amount through GameSettings, reports it through getGoods unless
 * Android debug is on, and shows a reward toast.
 */
using UnityEngine;

public class DailyInfo
{
	private int mId;
	private int mGID;
	private TypeInfo mGoodType;
	/// <summary>
	/// Holds an amount for coin, N2O and EXP entries, and a car id for car entries.
	/// </summary>
	private int mGoodIdOrCount;
	/// <summary>
	/// Coins paid instead of the car when it is already unlocked, and as a bonus on a doubled claim
	/// of a locked car.
	/// </summary>
	private int mAddCoins;
		
	public DailyInfo(int id, int gid, string img, int goodType, int goodIdOrCount, int Coins)
	{
		mId = id;
		mGID = gid;
		mGoodType = TypeInfoData.datas[goodType];
		mGoodIdOrCount = goodIdOrCount;
		mAddCoins = Coins;
	}
	
	public int AddCoins
	{
		get { return mAddCoins; }
	}
	
	public int Id
	{
		get { return mId; }
	}
	
	public int GID {
		get { return mGID; }
	}
	
	public TypeInfo AwardType
	{
		get { return mGoodType; }
	}
	
	public string AwardHint 
	{
		get { 
			int wealthLeves = WealthManager.GetWealthLevel();
			float multiples = WealthLevelData.datas[wealthLeves].multiples;
			// The cast truncates toward zero: 2000 with a multiplier of 1.5 gives 3000, while 7
			// with 1.5 gives 10.
			int addUp = (int)((mGoodIdOrCount)*multiples);
			if(mGoodType.Id == TypeInfoData._ID_TYPE_COIN)
			{
				
				return string.Format(i18n.GetString(450), addUp);
			}
			else if(mGoodType.Id == TypeInfoData._ID_TYPE_N2O)
			{
				return string.Format(i18n.GetString(454), addUp);
			}
			// Car and EXP types produce no hint text.
			return string.Empty; 
		}
	}
	
	public int AwardCountOrId
	{
		get { return mGoodIdOrCount; }
	}
	
	public string AwardImg
	{
		get { 
			switch(AwardType.Id)
			{
			case TypeInfoData._ID_TYPE_COIN:
				return "IconCoin";
			case TypeInfoData._ID_TYPE_N2O:
				return "IconN2O";
			case TypeInfoData._ID_TYPE_CAR:
				return string.Empty;
			default:
				break;
			}
			return string.Empty; 
		}
	}
	
	/// <summary>
	/// isdouble acts as a multiplier, and the car branch treats 2 as a doubled claim. The method
	/// returns 0 in every case.
	/// </summary>
	public float Obtain (int isdouble)
	{
		// Truncation happens before the multiplication by isdouble: count 7, multiplier 1.5 and
		// isdouble 2 give (int)10.5 * 2 = 20, not 21.
		int value = (int)(AwardCountOrId*WealthLevelData.datas[WealthManager.GetWealthLevel()].multiples)*isdouble;
		switch(AwardType.Id)
		{
		case TypeInfoData._ID_TYPE_COIN:
			GameSettings.AddCountCoin(value);
			// Clearing the list first makes the toast show only this reward.
			RewardToastManager.toastItem.Clear();
			RewardToastManager.toastItem.Add(new reItem(rewardType.Coin, value, -1));
			RewardToastManager.RewardToast(null);
			if(!ControllerTool.Instance.isAndroidDebug)
			{
				SwiftSDK.SwiftSDK.getGoods("Coin", value, 1,9999);
			}
			break;
		case TypeInfoData._ID_TYPE_CAR:
			// A locked car is unlocked, and the coin bonus is paid only when isdouble is 2. An
			// owned car pays AddCoins times isdouble instead, for example 10000 * 2 = 20000.
			if(CarInfoManager.GetCarInfoById(AwardCountOrId).IsLocked)
			{
				CarInfoManager.GetCarInfoById(AwardCountOrId).UnlockCarImmediately(null);
				if(isdouble == 2)
				{
					GameSettings.AddCountCoin(AddCoins);
					if(!ControllerTool.Instance.isAndroidDebug)
					{
						SwiftSDK.SwiftSDK.getGoods("Coin", AddCoins, 1, 9999);
					}
					RewardToastManager.toastItem.Clear();
					RewardToastManager.toastItem.Add(new reItem(rewardType.Coin, AddCoins, -1));
					RewardToastManager.RewardToast(null);
				}
			}
			else
			{
				GameSettings.AddCountCoin(AddCoins*isdouble);
				if(!ControllerTool.Instance.isAndroidDebug)
				{
					SwiftSDK.SwiftSDK.getGoods("Coin", AddCoins*isdouble, 1, 9999);
				}
				RewardToastManager.toastItem.Clear();
				RewardToastManager.toastItem.Add(new reItem(rewardType.Coin, AddCoins * isdouble, -1));
				RewardToastManager.RewardToast(null);
			}
			break;
		case TypeInfoData._ID_TYPE_N2O:
			// N2O is credited without a toast and without a getGoods report.
			GameSettings.AddCountN2O(value);
			break;
		case TypeInfoData._ID_TYPE_EXP:
			GameSettings.AddCountEXPCoin(value);
			if(!ControllerTool.Instance.isAndroidDebug)
			{
				SwiftSDK.SwiftSDK.getGoods("ExpCoin", value, 1, 9999);
			}
			RewardToastManager.toastItem.Clear();
			RewardToastManager.toastItem.Add(new reItem(rewardType.EXPCoin, value, -1));
			RewardToastManager.RewardToast(null);
			break;
		default:
			break;
		}
		return 0;
	}
}
