using System;
using UnityEngine;
using Xunit;

/// <summary>The phone platform on this machine: billing, video ads, analytics, demo and dead time, tutorial.</summary>
public class PlatformTests
{
	/// <summary>A first run with a new platform stand-in: billing unpaid, no online config.</summary>
	static PhonePlatform FreshPlatform()
	{
		TestGame.Fresh();
		PhonePlatform platform = new PhonePlatform();
		PlatformUtil.Instance = platform;
		return platform;
	}

	/// <summary>Loads the settings as a new start of the program does.</summary>
	static void Load()
	{
		GameSettings.isLoaded = false;
		GameSettings.LoadData();
	}

	[Fact]
	public void RealMoneyProductFailsUnpaidAndIsGrantedOnlyWhenTheTestMakesItPaid()
	{
		PhonePlatform platform = FreshPlatform();
		string product = ControllerTool.Instance.productName[10].productName;
		string granted = null;
		int failed = 0;
		PaymentTool.PurchaseProduct(product, 999, 999, name => granted = name, () => failed++);
		Assert.Null(granted);
		Assert.Equal(1, failed);

		platform.SetPaid(true);
		PaymentTool.PurchaseProduct(product, 999, 999, name => granted = name, () => failed++);
		// Each answer reaches its order's callbacks once: a later one finds none.
		AdPayCallback.Instance.OnPayFail("restore");
		Assert.Equal(product, granted);
		Assert.Equal(1, failed);
	}

	[Fact]
	public void VideoShownThroughAdToolIsWatchedAndRewardedOnce()
	{
		PhonePlatform platform = FreshPlatform();
		int rewarded = 0, failed = 0;
		AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd03, 9999, () => rewarded++, () => failed++);
		Assert.Equal((1, 0), (rewarded, failed));
		Assert.Equal(1, platform.videosShown);
		// An answer nobody waits for is not AdTool's.
		Assert.False(AdTool.OnVideoClosed("true"));
		Assert.Equal(1, rewarded);
	}

	[Fact]
	public void FirstTimeEventIsReportedOnceAlsoInALaterRun()
	{
		PhonePlatform platform = FreshPlatform();
		UMengConstant.CheckFirstMainView();
		UMengConstant.CheckFirstMainView();
		Assert.Single(platform.log, l => l.StartsWith("UMeng_OnEvent " + Constant.KEY_IS_FIRST_MAIN_VIEW + " "));
		TestGame.Restart();
		platform = (PhonePlatform)PlatformUtil.Instance;
		UMengConstant.CheckFirstMainView();
		UMengConstant.CheckFirstDrift();
		Assert.DoesNotContain(platform.log, l => l.StartsWith("UMeng_OnEvent " + Constant.KEY_IS_FIRST_MAIN_VIEW + " "));
		Assert.Single(platform.log, l => l.StartsWith("UMeng_OnEvent " + Constant.KEY_IS_FIRST_DRIFT + " "));
	}

	[Fact]
	public void DeadTimeAndTheOnlineDemoTimeStayInForce()
	{
		PhonePlatform platform = FreshPlatform();
		Assert.False(Constant.IsDeadTime());
		platform.configParams["online_demo_time"] = DateTime.Now.AddDays(1).ToString();
		Load();
		Assert.True(Constant.isDemo);
		Assert.False(Constant.isRealPay);

		// Once the time has come, or with no (or no readable) demo time online, it is the full game.
		foreach (string online in new[] { DateTime.Now.AddDays(-1).ToString(), "", "soon" })
		{
			platform.configParams["online_demo_time"] = online;
			Load();
			Assert.False(Constant.isDemo);
			Assert.True(Constant.isRealPay);
		}
	}

	[Fact]
	public void TutorialStartsWithTheRaceAndFollowsTheProgressUntilOver()
	{
		FreshPlatform();
		AdController ad = AdController.instance;
		ad.RefreshMode();
		Assert.Equal(TutorialMode.modeLevel, ad.tutorialMode);
		GameSettings.TutorialId = 1;
		ad.RefreshMode();
		Assert.Equal(TutorialMode.modeGetCar, ad.tutorialMode);
		GameSettings.TutorialGetCarId = 2;
		ad.RefreshMode();
		Assert.Equal(TutorialMode.modeUpgradeCar, ad.tutorialMode);
		GameSettings.TutorialUpgradeCarId = 0;
		ad.RefreshMode();
		Assert.Equal(TutorialMode.over, ad.tutorialMode);

		// Five steps end it whatever else is kept.
		TestGame.Fresh();
		GameSettings.TutorialId = 5;
		ad.RefreshMode();
		Assert.Equal(TutorialMode.over, ad.tutorialMode);
	}

	[Fact]
	public void ShopBuysAdsRemovalOnlyWhenPaidAndPaysCoinsForAVideo()
	{
		PhonePlatform platform = FreshPlatform();
		Load();
		EngineHost.LoadScene(Constant.SCENE_NAME_COMMON);
		StoreCoinManager shop = StoreCoinManager.CreateShop(new GameObject("Root"), StoreCoinManager.showType.coin, 2).GetComponent<StoreCoinManager>();
		shop.BuyAdsFree();
		Assert.Equal(0, PlayerPrefs.GetInt("no_ads", 0));
		platform.SetPaid(true);
		shop.BuyAdsFree();
		Assert.Equal(1, PlayerPrefs.GetInt("no_ads", 0));

		int coins = GameSettings.CountCoin;
		shop.WatchVideoCoin();
		Assert.Equal(coins + 1000, GameSettings.CountCoin);
	}
}
