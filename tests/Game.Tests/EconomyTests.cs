/*
 * Tests the game's static economy directly, without any menus. Each test starts from
 * TestGame.Fresh and loads GameSettings through Load, then drives wallet, wealth, car, shop,
 * level, daily-reward and rival code, checking balances after each step. TestGame.Restart followed
 * by Load checks which values survive a new start. Tests that open dialogs or toasts first create
 * a GameObject tagged as the panel root. The paid-purchase test switches the shared PhonePlatform
 * back to unpaid in a finally block.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Settings, wallet, wealth, daily reward, cars, levels, rivals and DesUtil.</summary>
public class EconomyTests
{
	/// <summary>Loads the settings as a new start of the program does (its statics are new then).</summary>
	static void Load()
	{
		// isLoaded is cleared before LoadData so that the load runs as it does on a first start of
		// the program.
		GameSettings.isLoaded = false;
		GameSettings.LoadData();
	}

	[Fact]
	public void SettingsLoadAndKeepTheWallet()
	{
		TestGame.Fresh();
		Load();
		Assert.Equal(10000, GameSettings.CountCoin);
		Assert.Equal(5, GameSettings.CountN2O);
		Assert.Equal(0, GameSettings.CountEXPCoin);

		// 10000 + 500 = 10500 coins; taking 10400 leaves 100, so the next draw of 101 is refused
		// and the balance stays at 100.
		GameSettings.AddCountCoin(500);
		Assert.True(GameSettings.SubCountCoin(10400));
		Assert.False(GameSettings.SubCountCoin(101));
		// 5 + 3 = 8 N2O; taking all 8 leaves 0, so taking 1 more fails.
		GameSettings.AddCountN2O(3);
		Assert.True(GameSettings.SubCountN2O(8));
		Assert.False(GameSettings.SubCountN2O(1));
		// 7 EXP coins cannot cover 8, so all 7 remain.
		GameSettings.AddCountEXPCoin(7);
		Assert.False(GameSettings.SubCountEXPCoin(8));

		// After a restart the balances left above (100, 0 and 7) come back, not the 10000, 5 and 0
		// of a first start.
		TestGame.Restart();
		Load();
		Assert.Equal(100, GameSettings.CountCoin);
		Assert.Equal(0, GameSettings.CountN2O);
		Assert.Equal(7, GameSettings.CountEXPCoin);
	}

	[Fact]
	public void WealthCountsCoinsN2OCarsAndPaints()
	{
		TestGame.Fresh();
		Load();
		WealthManager.UpdateWealth();
		// 10000 coins, 5 N2O at 500, the free first car at 10000.
		Assert.Equal(22500, WealthManager.Wealth);
		Assert.Equal(WealthLevelData.FORTUNE_1, WealthManager.GetWealthLevel());

		// 10000 + 100000 coins, from which the second car and a bought paint on the first car are
		// then paid.
		GameSettings.AddCountCoin(100000);
		CarInfoManager.GetCarInfoById(CarInfoData.CAR_02).UnlockCar(null, null);
		CarInfoManager.GetCarInfoById(CarInfoData.CAR_01).ChangePaint(2);
		WealthManager.UpdateWealth();
		// 99000 coins after 8000 for the car and 3000 for the paint; 2 cars; 1 bought paint.
		Assert.Equal(99000 + 2500 + 20000 + 3000, WealthManager.Wealth);
		// The total of 124500 moves the level from FORTUNE_1, which 22500 gave, to FORTUNE_3.
		Assert.Equal(WealthLevelData.FORTUNE_3, WealthManager.GetWealthLevel());
	}

	[Fact]
	public void CarsAreBoughtUpgradedAndPaintedWhileTheBalanceAllows()
	{
		TestGame.Fresh();
		Load();
		// The panel a short balance's dialog or toast opens over.
		new GameObject("PanelRoot").tag = Constant.TAG_PANEL_ROOT;
		int paid = 0;
		CarInfo coinCar = CarInfoManager.GetCarInfoById(CarInfoData.CAR_02);
		// CAR_02 costs 8000 of the 10000 coins, leaving 2000; the lambda counts each call of the
		// success callback.
		coinCar.UnlockCar(null, go => paid++);
		Assert.False(coinCar.IsLocked);
		Assert.Equal(2000, GameSettings.CountCoin);

		CarInfo expCar = CarInfoManager.GetCarInfoById(CarInfoData.CAR_06);
		// With no EXP coins the car stays locked and an ItemToast appears instead of a payment.
		expCar.UnlockCar(null, go => paid++);
		Assert.True(expCar.IsLocked);
		Assert.NotNull(GameObject.Find("ItemToast(Clone)"));
		// 12 EXP coins are enough; 2 remain, so the unlock took 10.
		GameSettings.AddCountEXPCoin(12);
		expCar.UnlockCar(null, go => paid++);
		Assert.False(expCar.IsLocked);
		Assert.Equal(2, GameSettings.CountEXPCoin);

		// The first coin upgrade spends the remaining 2000 coins. The second finds 0 coins, leaves
		// the level at 1 and opens the buy-with-coin dialog.
		coinCar.UpgradeCarByCoin(null, go => paid++);
		coinCar.UpgradeCarByCoin(null, go => paid++);
		Assert.Equal(1, coinCar.Level);
		Assert.NotNull(GameObject.Find("DialogBuyWithCoin(Clone)"));
		Assert.Equal(200f, coinCar.CurrentMaxSpeed);
		Assert.Equal(0, GameSettings.CountCoin);
		// 2 EXP coins are short for the upgrade; with 3 it succeeds and leaves 0.
		expCar.UpgradeCarByEXPCoin(null, go => paid++);
		Assert.Equal(0, expCar.Level);
		GameSettings.AddCountEXPCoin(1);
		expCar.UpgradeCarByEXPCoin(null, go => paid++);
		Assert.Equal(1, expCar.Level);
		Assert.Equal(0, GameSettings.CountEXPCoin);
		// Four successful payments: the coin car unlock, the second EXP unlock, one coin upgrade
		// and one EXP upgrade. The refused calls never reach the callback.
		Assert.Equal(4, paid);

		// Paint 1 is taken with 0 coins while paint 2 is refused, so the selection stays on paint
		// 1 until PAINT_PRICE coins are added.
		coinCar.ChangePaint(1);
		coinCar.ChangePaint(2);
		Assert.Equal(coinCar.PaintArray[1], coinCar.GetCurrentSelectedPaint());
		GameSettings.AddCountCoin(CarInfo.PAINT_PRICE);
		coinCar.ChangePaint(2);
		Assert.False(coinCar.GetCurrentSelectedPaint().IsLocked);

		// The chosen car and its paint are read back after the restart.
		CarInfoManager.ChangeCarById(CarInfoData.CAR_02);
		TestGame.Restart();
		Load();
		Assert.Equal(coinCar, CarInfoManager.GetCurrentCarInfo());
		Assert.Equal(coinCar.PaintArray[2], coinCar.GetCurrentSelectedPaint());
		// VehicleInfo needs WMCar_EngineData, which needs RaceConst.
		Assert.Equal(200.1f, new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, coinCar).engineData.topSpeed);
	}

	[Fact]
	public void ShopPacksPayAndRealMoneyWaitsForBilling()
	{
		TestGame.Fresh();
		Load();
		List<ShopInfo> n2oPacks = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());
		string got = null;
		// The first N2O pack adds 5 N2O (5 to 10) for 2000 coins (10000 to 8000) and calls the
		// callback.
		BuyInfoModel.Buy(n2oPacks[0].BuyInfo, 2, 9999, null, name => got = "n2o");
		Assert.Equal("n2o", got);
		Assert.Equal(10, GameSettings.CountN2O);
		Assert.Equal(8000, GameSettings.CountCoin);

		// For a need of 20000 coins, the suited coin pack is the one holding 35000.
		ShopInfo coinPack = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(), 20000);
		Assert.Equal(35000, coinPack.GoodAmountOrId);
		got = null;
		// While the platform is unpaid, buying the coin pack neither calls the callback nor
		// changes the 8000 coins.
		BuyInfoModel.Buy(coinPack.BuyInfo, 2, 9999, null, name => got = name);
		Assert.Null(got);
		Assert.Equal(8000, GameSettings.CountCoin);

		PhonePlatform platform = (PhonePlatform)PlatformUtil.Instance;
		// Paid mode is a flag on the shared platform instance, so it is reset in finally for the
		// other tests.
		platform.SetPaid(true);
		try
		{
			BuyInfoModel.Buy(coinPack.BuyInfo, 2, 9999, null, name => got = name);
			ShopInfo gift = ShopInfoData.datas[73];
			// Once paid, the coin pack adds its 35000 (8000 to 43000). Gift pack 73, bought with
			// null callbacks and false as the last argument, is still not marked as got.
			BuyInfoModel.Buy(gift.BuyInfo, 2, 9999, null, null, null, false);
			Assert.Equal(coinPack.BuyInfo.productName, got);
			Assert.Equal(43000, GameSettings.CountCoin);
			Assert.False(gift.IsGot);
		}
		finally
		{
			platform.SetPaid(false);
		}
	}

	[Fact]
	public void LevelsSelectLockAndPageTheExams()
	{
		TestGame.Fresh();
		Load();
		// Level 7 belongs to chapter 1.
		LevelInfoManager.SetSelectedLevelInfo(7);
		Assert.Equal(1, LevelInfoManager.GetSelectedLevelInfo().ChapterId);
		Assert.False(LevelInfoManager.IsLocked(0));
		Assert.True(LevelInfoManager.IsLevelLocked(0, 1));
		Assert.False(LevelInfoManager.IsLevelLocked(9, LevelInfoData.LEVEL_EXAM_FIRST));
		// The result screen opens the next level under its lock key.
		PlayerPrefs.SetInt(Constant.GetKeyLevelLocked(1), -1);
		Assert.False(LevelInfoManager.IsLocked(1));

		LevelInfo level = LevelInfoManager.GetLevelInfoByLevelId(1);
		Assert.True(GameSettings.GetLevelNew(level));
		GameSettings.SetLevelNewUnlock(level, false);
		Assert.False(GameSettings.GetLevelNewUnlock(level));

		List<LevelInfo> exams = LevelInfoManager.GetExamChapter().LevelInfos;
		Assert.Equal(LevelInfoData.LEVEL_EXAM_FIRST, exams[0].Id);
		// From page 0, stepping back wraps to the last exam page; two steps forward wrap through 0
		// to 1.
		GameSettings.SubIndexExamPage();
		Assert.Equal(exams.Count - 1, GameSettings.IndexExamPage);
		GameSettings.AddIndexExamPage();
		GameSettings.AddIndexExamPage();
		Assert.Equal(1, GameSettings.IndexExamPage);

		Assert.Equal(0, ArchiveInfoManager.GetCurrentArchivement().Id);
		// A first pass of the second exam moves the current achievement from Id 0 to Id 2.
		GameSettings.SetLevelFirstPass(exams[1].Id, true);
		Assert.Equal(2, ArchiveInfoManager.GetCurrentArchivement().Id);
	}

	[Fact]
	public void DailyRewardPaysCoinsCarAndEXP()
	{
		TestGame.Fresh();
		Load();
		GameObject panelRoot = new GameObject("PanelRoot");
		panelRoot.tag = Constant.TAG_PANEL_ROOT;
		// Wealth is computed first, so the hints are read at the starting wealth level.
		WealthManager.UpdateWealth();
		DailyInfo coinDay = DailyInfoData.datas[DailyInfoData.DAY_1];
		Assert.Equal("Get 2000 coins", coinDay.AwardHint);
		// Obtain's argument multiplies the 2000 coins: 10000 + 2000 + 4000 = 16000.
		coinDay.Obtain(1);
		coinDay.Obtain(2);
		Assert.Equal(16000, GameSettings.CountCoin);

		// Day 2 gives car 3; doubled, a locked car also brings its 10000 coins.
		DailyInfo carDay = DailyInfoData.datas[DailyInfoData.DAY_2];
		carDay.Obtain(2);
		Assert.False(CarInfoManager.GetCarInfoById(CarInfoData.CAR_03).IsLocked);
		Assert.Equal(26000, GameSettings.CountCoin);
		// With car 3 already owned, day 2 pays coins only: 10000 once and 20000 doubled, taking
		// 26000 to 56000.
		carDay.Obtain(1);
		carDay.Obtain(2);
		Assert.Equal(56000, GameSettings.CountCoin);

		DailyInfo expDay = DailyInfoData.datas[DailyInfoData.DAY_4];
		// Doubled, day 4 takes the EXP coins from 0 to 16, and its hint is empty.
		expDay.Obtain(2);
		Assert.Equal(16, GameSettings.CountEXPCoin);
		Assert.Equal(string.Empty, expDay.AwardHint);

		// The hint grows with the wealth level (FORTUNE_2: x1.5).
		WealthManager.UpdateWealth();
		Assert.Equal("Get 3000 coins", coinDay.AwardHint);
	}

	[Fact]
	public void RolesAndRankedRivals()
	{
		TestGame.Fresh();
		// This test reads only static data tables and a hand-built response, without calling Load.
		RoleInfo role = RoleInfoData.datas[RoleInfoData.ROLE_01];
		Assert.Equal("Alex", role.Name);
		Assert.Equal("Gold I", role.ArchiveInfo.ArchiveName);
		Assert.Equal("Bronze II", RoleInfoData.datas[RoleInfoData.ROLE_16].ArchiveInfo.ArchiveName);

		CarInfo car = CarInfoManager.GetCarInfoById(CarInfoData.CAR_04);
		ResponseAIInfo response = new ResponseAIInfo();
		response.aiList = new List<EntityAwardRankAIInfo> {
			new EntityAwardRankAIInfo { aiName = "Zed", carId = car.GID, carLevel = 2, carPaint = car.PaintArray[1].GID, crashCount = 7, n2oCount = 3 }
		};
		// Index 0 maps the entry: name to RoleInfo, car GID to car Id, paint GID to paint Id,
		// crash count 7 to AIRotate and N2O count 3 to AIN2OAmount. An index outside the one-entry
		// list, 1 or -1, gives null.
		AIInfoMatch rival = response.GetAIInfoMatchById(0);
		Assert.Equal("Zed", rival.RoleInfo.Name);
		Assert.Equal(car.Id, rival.CarId);
		Assert.Equal(car.PaintArray[1].Id, rival.PaintId);
		Assert.Equal(225f, rival.MaxSpeed);
		Assert.Equal(7f, rival.AIRotate);
		Assert.Equal(2, rival.AIGroup);
		Assert.Equal("Stale", rival.AIRhythmType);
		Assert.Equal(3, rival.AIN2OAmount);
		Assert.Null(response.GetAIInfoMatchById(1));
		Assert.Null(response.GetAIInfoMatchById(-1));
	}

	[Fact]
	public void DesUtilDecryptsWhatItEncrypted()
	{
		const string text = "lap 2: 01:23.45";
		// The key and the IV are 8 characters each, matching the 8-byte key and IV that DES takes.
		string secret = DesUtil.Encrypt(text, "testkey1", "testiv01");
		Assert.NotEqual(text, secret);
		Assert.Equal(text, DesUtil.Decrypt(secret, "testkey1", "testiv01"));
	}
}
