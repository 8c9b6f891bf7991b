/*
 * Holds the shop's fixed catalogue as one static array, built when the class is first used, with
 * entries in five runs: coin packs (0 to 4), N2O packs (5 to 8), cars with their upgrades (9 to
 * 72) and gift packs (73 to 75). Each entry's id equals its array index, and its GID is 32001 plus
 * the id, so datas[id] finds an entry directly. Building each ShopInfo also points its BuyInfo
 * back at that entry, so a purchase handed only a BuyInfo can reach its entry.
 */
using ShopType = ShopInfoManager.ShopType;

/// <summary>
/// For the car at table position n (0-based), the buy entry is SHOP_CAR_FIRST + 4n and the level-L
/// upgrade is that plus L; for example, 9 + 4·3 + 2 = 23 is the fourth car's (CAR_04) level-2
/// upgrade at 8000 coins. The first car's buy price is 0. The cars at positions 5, 8, 11 and 14
/// (CAR_06, CAR_09, CAR_12, CAR_15) are priced in EXP, and their upgrades cost a fixed step times
/// the level, as with 3, 6 and 9. A new car needs four entries appended in this order, or this
/// arithmetic no longer lands on it.
/// </summary>
public class ShopInfoData {
	/// <summary>
	/// Car 0's buy entry; each car has four entries in a row: buy, then upgrades to levels 1, 2, 3.
	/// </summary>
	public const int SHOP_CAR_FIRST = 9;

	/// <summary>
	/// Indexed by entry id. The fields are id, GID, type, name string id, hint string id, the two
	/// amounts (see ShopInfo) and the price. Coin packs are sold for money (the store's products
	/// product_0 to product_4, ControllerTool.productName), N2O packs for coins;
	/// a car and its upgrades cost coins, or EXP coins for a BUY_EXP car. The gift packs are
	/// entries 73 to 75 (products product_5 to product_7).
	/// </summary>
	public readonly static ShopInfo[] datas = {
		new ShopInfo(0, 32001, ShopType.SHOP_COIN, 512, 0, 10000, 0, new BuyInfo(BuyInfo.RMB, 99, "product_0")),
		new ShopInfo(1, 32002, ShopType.SHOP_COIN, 512, 0, 35000, 0, new BuyInfo(BuyInfo.RMB, 299, "product_1")),
		new ShopInfo(2, 32003, ShopType.SHOP_COIN, 512, 0, 60000, 0, new BuyInfo(BuyInfo.RMB, 499, "product_2")),
		new ShopInfo(3, 32004, ShopType.SHOP_COIN, 512, 0, 130000, 0, new BuyInfo(BuyInfo.RMB, 999, "product_3")),
		new ShopInfo(4, 32005, ShopType.SHOP_COIN, 512, 0, 280000, 0, new BuyInfo(BuyInfo.RMB, 1999, "product_4")),
		new ShopInfo(5, 32006, ShopType.SHOP_N2O, 513, 0, 5, 0, new BuyInfo(BuyInfo.COIN, 2000)),
		new ShopInfo(6, 32007, ShopType.SHOP_N2O, 513, 0, 15, 0, new BuyInfo(BuyInfo.COIN, 5000)),
		new ShopInfo(7, 32008, ShopType.SHOP_N2O, 513, 0, 40, 0, new BuyInfo(BuyInfo.COIN, 12000)),
		new ShopInfo(8, 32009, ShopType.SHOP_N2O, 513, 0, 100, 0, new BuyInfo(BuyInfo.COIN, 28000)),
		new ShopInfo(9, 32010, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_01, 0, new BuyInfo(BuyInfo.COIN, 0)),
		new ShopInfo(10, 32011, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_01, 1, new BuyInfo(BuyInfo.COIN, 2000)),
		new ShopInfo(11, 32012, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_01, 2, new BuyInfo(BuyInfo.COIN, 4000)),
		new ShopInfo(12, 32013, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_01, 3, new BuyInfo(BuyInfo.COIN, 6000)),
		new ShopInfo(13, 32014, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_02, 0, new BuyInfo(BuyInfo.COIN, 8000)),
		new ShopInfo(14, 32015, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_02, 1, new BuyInfo(BuyInfo.COIN, 2000)),
		new ShopInfo(15, 32016, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_02, 2, new BuyInfo(BuyInfo.COIN, 4000)),
		new ShopInfo(16, 32017, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_02, 3, new BuyInfo(BuyInfo.COIN, 6000)),
		new ShopInfo(17, 32018, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_03, 0, new BuyInfo(BuyInfo.COIN, 15000)),
		new ShopInfo(18, 32019, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_03, 1, new BuyInfo(BuyInfo.COIN, 2000)),
		new ShopInfo(19, 32020, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_03, 2, new BuyInfo(BuyInfo.COIN, 4000)),
		new ShopInfo(20, 32021, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_03, 3, new BuyInfo(BuyInfo.COIN, 6000)),
		new ShopInfo(21, 32022, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_04, 0, new BuyInfo(BuyInfo.COIN, 25000)),
		new ShopInfo(22, 32023, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_04, 1, new BuyInfo(BuyInfo.COIN, 4000)),
		new ShopInfo(23, 32024, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_04, 2, new BuyInfo(BuyInfo.COIN, 8000)),
		new ShopInfo(24, 32025, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_04, 3, new BuyInfo(BuyInfo.COIN, 12000)),
		new ShopInfo(25, 32026, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_05, 0, new BuyInfo(BuyInfo.COIN, 40000)),
		new ShopInfo(26, 32027, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_05, 1, new BuyInfo(BuyInfo.COIN, 4000)),
		new ShopInfo(27, 32028, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_05, 2, new BuyInfo(BuyInfo.COIN, 8000)),
		new ShopInfo(28, 32029, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_05, 3, new BuyInfo(BuyInfo.COIN, 12000)),
		new ShopInfo(29, 32030, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_06, 0, new BuyInfo(BuyInfo.EXP, 10)),
		new ShopInfo(30, 32031, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_06, 1, new BuyInfo(BuyInfo.EXP, 3)),
		new ShopInfo(31, 32032, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_06, 2, new BuyInfo(BuyInfo.EXP, 6)),
		new ShopInfo(32, 32033, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_06, 3, new BuyInfo(BuyInfo.EXP, 9)),
		new ShopInfo(33, 32034, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_07, 0, new BuyInfo(BuyInfo.COIN, 60000)),
		new ShopInfo(34, 32035, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_07, 1, new BuyInfo(BuyInfo.COIN, 8000)),
		new ShopInfo(35, 32036, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_07, 2, new BuyInfo(BuyInfo.COIN, 16000)),
		new ShopInfo(36, 32037, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_07, 3, new BuyInfo(BuyInfo.COIN, 24000)),
		new ShopInfo(37, 32038, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_08, 0, new BuyInfo(BuyInfo.COIN, 80000)),
		new ShopInfo(38, 32039, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_08, 1, new BuyInfo(BuyInfo.COIN, 8000)),
		new ShopInfo(39, 32040, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_08, 2, new BuyInfo(BuyInfo.COIN, 16000)),
		new ShopInfo(40, 32041, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_08, 3, new BuyInfo(BuyInfo.COIN, 24000)),
		new ShopInfo(41, 32042, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_09, 0, new BuyInfo(BuyInfo.EXP, 20)),
		new ShopInfo(42, 32043, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_09, 1, new BuyInfo(BuyInfo.EXP, 5)),
		new ShopInfo(43, 32044, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_09, 2, new BuyInfo(BuyInfo.EXP, 10)),
		new ShopInfo(44, 32045, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_09, 3, new BuyInfo(BuyInfo.EXP, 15)),
		new ShopInfo(45, 32046, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_10, 0, new BuyInfo(BuyInfo.COIN, 120000)),
		new ShopInfo(46, 32047, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_10, 1, new BuyInfo(BuyInfo.COIN, 15000)),
		new ShopInfo(47, 32048, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_10, 2, new BuyInfo(BuyInfo.COIN, 30000)),
		new ShopInfo(48, 32049, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_10, 3, new BuyInfo(BuyInfo.COIN, 45000)),
		new ShopInfo(49, 32050, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_11, 0, new BuyInfo(BuyInfo.COIN, 150000)),
		new ShopInfo(50, 32051, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_11, 1, new BuyInfo(BuyInfo.COIN, 15000)),
		new ShopInfo(51, 32052, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_11, 2, new BuyInfo(BuyInfo.COIN, 30000)),
		new ShopInfo(52, 32053, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_11, 3, new BuyInfo(BuyInfo.COIN, 45000)),
		new ShopInfo(53, 32054, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_12, 0, new BuyInfo(BuyInfo.EXP, 35)),
		new ShopInfo(54, 32055, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_12, 1, new BuyInfo(BuyInfo.EXP, 8)),
		new ShopInfo(55, 32056, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_12, 2, new BuyInfo(BuyInfo.EXP, 16)),
		new ShopInfo(56, 32057, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_12, 3, new BuyInfo(BuyInfo.EXP, 24)),
		new ShopInfo(57, 32058, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_13, 0, new BuyInfo(BuyInfo.COIN, 180000)),
		new ShopInfo(58, 32059, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_13, 1, new BuyInfo(BuyInfo.COIN, 15000)),
		new ShopInfo(59, 32060, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_13, 2, new BuyInfo(BuyInfo.COIN, 30000)),
		new ShopInfo(60, 32061, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_13, 3, new BuyInfo(BuyInfo.COIN, 45000)),
		new ShopInfo(61, 32062, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_14, 0, new BuyInfo(BuyInfo.COIN, 250000)),
		new ShopInfo(62, 32063, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_14, 1, new BuyInfo(BuyInfo.COIN, 25000)),
		new ShopInfo(63, 32064, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_14, 2, new BuyInfo(BuyInfo.COIN, 50000)),
		new ShopInfo(64, 32065, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_14, 3, new BuyInfo(BuyInfo.COIN, 75000)),
		new ShopInfo(65, 32066, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_15, 0, new BuyInfo(BuyInfo.EXP, 50)),
		new ShopInfo(66, 32067, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_15, 1, new BuyInfo(BuyInfo.EXP, 12)),
		new ShopInfo(67, 32068, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_15, 2, new BuyInfo(BuyInfo.EXP, 24)),
		new ShopInfo(68, 32069, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_15, 3, new BuyInfo(BuyInfo.EXP, 36)),
		new ShopInfo(69, 32070, ShopType.SHOP_CAR, 0, 0, CarInfoData.CAR_16, 0, new BuyInfo(BuyInfo.COIN, 300000)),
		new ShopInfo(70, 32071, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_16, 1, new BuyInfo(BuyInfo.COIN, 25000)),
		new ShopInfo(71, 32072, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_16, 2, new BuyInfo(BuyInfo.COIN, 50000)),
		new ShopInfo(72, 32073, ShopType.SHOP_UPGRADE, 0, 0, CarInfoData.CAR_16, 3, new BuyInfo(BuyInfo.COIN, 75000)),
		new ShopInfo(73, 32074, ShopType.SHOP_GIFT, 508, 511, 20000, 10, new BuyInfo(BuyInfo.RMB, 199, "product_5")),
		new ShopInfo(74, 32075, ShopType.SHOP_GIFT, 509, 511, 50000, 30, new BuyInfo(BuyInfo.RMB, 499, "product_6")),
		new ShopInfo(75, 32076, ShopType.SHOP_GIFT, 510, 511, 120000, 80, new BuyInfo(BuyInfo.RMB, 999, "product_7"))
	};
}
