using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The phone platform on this machine: billing, video ads, analytics, demo and dead time, tutorial.</summary>
public class PlatformTests
{
	/// <summary>A first run with a new platform stand-in (billing unpaid, no online config).</summary>
	static PhonePlatform FreshPlatform()
	{
		TestGame.Fresh();
		PhonePlatform platform = new PhonePlatform();
		PlatformUtil.Instance = platform;
		return platform;
	}

	[Fact]
	public void PaidItemIsGrantedOnlyWhenTheTestMakesBillingAnswerPaid()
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
		Assert.Equal(product, granted);
		Assert.Equal(1, failed);
	}

	[Fact]
	public void VideoShownThroughAdToolIsWatchedAndRewarded()
	{
		PhonePlatform platform = FreshPlatform();
		int rewarded = 0, failed = 0;
		AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd03, 9999, () => rewarded++, () => failed++);
		Assert.Equal((1, 0), (rewarded, failed));
		Assert.Equal(1, platform.videosShown);
	}

	[Fact]
	public void FirstTimeEventIsReportedOnceAlsoInALaterRun()
	{
		PhonePlatform platform = FreshPlatform();
		UMengConstant.CheckFirstMainView();
		UMengConstant.CheckFirstMainView();
		TestGame.Restart();
		UMengConstant.CheckFirstMainView();
		UMengConstant.CheckFirstDrift();
		Assert.Single(platform.log, l => l.StartsWith("UMeng_OnEvent " + Constant.KEY_IS_FIRST_MAIN_VIEW + " "));
		Assert.Single(platform.log, l => l.StartsWith("UMeng_OnEvent " + Constant.KEY_IS_FIRST_DRIFT + " "));
	}

	[Fact]
	public void DeadTimeAndOnlineDemoTimeStayInForce()
	{
		PhonePlatform platform = FreshPlatform();
		Assert.False(Constant.IsDeadTime());
		// No online config on this machine: no demo time, the full game.
		Constant.OnlineDemoTime = PlatformUtil.GetOnlineDemoTime();
		Assert.False(Constant.isDemo);

		platform.configParams["online_demo_time"] = DateTime.Now.AddDays(1).ToString();
		Constant.OnlineDemoTime = PlatformUtil.GetOnlineDemoTime();
		Assert.True(Constant.isDemo);
		Assert.False(Constant.isRealPay);

		platform.configParams["online_demo_time"] = DateTime.Now.AddDays(-1).ToString();
		Constant.OnlineDemoTime = PlatformUtil.GetOnlineDemoTime();
		Assert.False(Constant.isDemo);
		Assert.True(Constant.isRealPay);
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
		GameSettings.TutorialUpgradeCarId = 2;
		ad.RefreshMode();
		Assert.Equal(TutorialMode.over, ad.tutorialMode);
	}
}
