using System.Collections.Generic;

public static class ShopInfoManager {
	/// <summary>
	/// Callers pass the names as strings (ShopType.SHOP_COIN.ToString()).
	/// </summary>
	public enum ShopType {
		SHOP_COIN,
		SHOP_N2O,
		SHOP_CAR,
		SHOP_UPGRADE,
		SHOP_GIFT,
	}

	/// <summary>
	/// The pay plugin in use when the game started; the settings screen switches back to it.
	/// </summary>
	public static int savedPayWay = 0;

	public static void Init(){
		savedPayWay = Payment.CurrentPayWay;
	}

	/// <summary>
	/// The entries of one type, in table order (smallest pack first).
	/// </summary>
	public static List<ShopInfo> GetShopInfoByShopType(string shopType){
		List<ShopInfo> list = new List<ShopInfo>();
		foreach (ShopInfo info in ShopInfoData.datas)
		{
			if (info.Type.ToString() == shopType)
			{
				list.Add(info);
			}
		}
		return list;
	}

	/// <summary>
	/// The smallest pack that brings at least needCoins, else the largest.
	/// </summary>
	public static ShopInfo GetSuitedShopInfo(string shopType, int needCoins){
		List<ShopInfo> list = GetShopInfoByShopType(shopType);
		foreach (ShopInfo info in list)
		{
			if (info.GoodAmountOrId >= needCoins)
			{
				return info;
			}
		}
		return list[list.Count - 1];
	}

	/// <summary>
	/// All channels sell at the same prices here, so switching channel changes no entry.
	/// </summary>
	public static void PreparePayChannel(){
	}

	public static void RestorePayChannel(){
	}
}
