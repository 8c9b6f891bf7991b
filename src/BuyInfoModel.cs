using System;
using UnityEngine;
using ShopType = ShopInfoManager.ShopType;

public static class BuyInfoModel {
	/// <summary>
	/// The coin pack the buy-with-coins dialog suggests.
	/// </summary>
	private static ShopInfo suggestedShopInfo;

	/// <summary>
	/// Pays the price and, once paid, hands over the coin, N2O or gift goods (unless deliver is
	/// false) and runs onSuccess with the product name. A coin, EXP-coin or N2O price is taken
	/// from GameSettings and is refused, with nothing changed, when the balance is short (see Pay);
	/// a real-money price goes through the platform's billing. unused4 and unused6 are always null.
	/// </summary>
	public static void Buy(BuyInfo buyInfo, int interfaceId, int levelId, object unused4, Action<string> onSuccess, object unused6 = null, bool deliver = true){
		Action<string> paid = name => {
			if (deliver)
			{
				Deliver(buyInfo.shopInfo);
			}
			if (onSuccess != null)
			{
				onSuccess(name);
			}
		};
		if (buyInfo.priceType == BuyInfo.RMB)
		{
			PaymentTool.PurchaseProduct(buyInfo.productName, interfaceId, levelId, name => {
				GameSettings.Charged();
				paid(name);
			}, () => Debug.Log("BuyInfoModel: not paid " + buyInfo.productName));
		}
		else if (Pay(buyInfo.priceType, buyInfo.price))
		{
			paid(buyInfo.productName);
		}
		else
		{
			Debug.Log("BuyInfoModel: balance too low for entry " + buyInfo.shopInfo.Id);
		}
	}

	/// <summary>
	/// Takes a coin, EXP-coin or N2O price. A coin price the wallet can't pay opens the buy-with-coin
	/// dialog, an EXP-coin one shows the garage's toast.
	/// </summary>
	public static bool Pay(int priceType, int price){
		switch (priceType)
		{
		case BuyInfo.COIN:
			if (!GameSettings.SubCountCoin(price))
			{
				ComponentConstant.CreateDialogBuyWithCoin(price);
				return false;
			}
			return true;
		case BuyInfo.EXP:
			if (!GameSettings.SubCountEXPCoin(price))
			{
				ToastWidget.Toast(GameObject.FindGameObjectWithTag(Constant.TAG_PANEL_ROOT), "Insufficient competitive coins");
				return false;
			}
			return true;
		case BuyInfo.N2O:
			return GameSettings.SubCountN2O(price);
		}
		return false;
	}

	private static void Deliver(ShopInfo info){
		switch (info.Type)
		{
		case ShopType.SHOP_COIN:
			GameSettings.AddCountCoin(info.GoodAmountOrId);
			break;
		case ShopType.SHOP_N2O:
			GameSettings.AddCountN2O(info.GoodAmountOrId);
			break;
		case ShopType.SHOP_GIFT:
			info.IsGot = true;
			GameSettings.AddCountCoin(info.GoodAmountOrId);
			GameSettings.AddCountEXPCoin(info.GoodAmountOrId2);
			break;
		}
	}

	/// <summary>
	/// The shop entry a price belongs to.
	/// </summary>
	public static object GetItem(BuyInfo buyInfo){
		return buyInfo.shopInfo;
	}

	public static void SetShopInfo(ShopInfo info){
		suggestedShopInfo = info;
	}

	/// <summary>
	/// The callback of a restore of earlier purchases: it does nothing.
	/// </summary>
	public static void restore(string msg){
	}
}
