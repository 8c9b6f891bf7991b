using System;
using UnityEngine;
using Xunit;

/// <summary>The whole game from its start, played through the player's commands.</summary>
public class PlayerTests
{
	/// <summary>Steps the game until the object is there to click, as a person waits for it.</summary>
	static string ClickWhenShown(string name, float seconds = 120f)
	{
		for (float t = 0; GamePlayer.Find(name) == null; t += GamePlayer.Frame)
		{
			Assert.True(t < seconds, name + " never showed; " + GamePlayer.Screen());
			EngineHost.Step(GamePlayer.Frame);
		}
		return TestGame.Play("click " + name);
	}

	[Fact]
	public void FirstRunPlaysTheTutorialRaceThenTheGarageStepsAndALaterRunOpensTheMenu()
	{
		TestGame.Fresh();
		GamePlayer.Start();
		Assert.Equal(Constant.SCENE_NAME_LOADING, EngineHost.ActiveScene);
		ClickWhenShown("MsgBox0");
		Assert.Equal(RaceGhostManager.SCENE_NAME_RACE, EngineHost.ActiveScene);
		Assert.Equal(66, LevelInfoManager.GetSelectedLevelInfo().Id);
		ClickWhenShown("btnSkip");
		ClickWhenShown("btnSkipYes");
		ClickWhenShown("btnContinue");
		Assert.Contains("scene: " + Constant.SCENE_NAME_COMMON, TestGame.Play("screen"));
		// The splash set PanMainView.entry: the main menu opens the garage.
		Assert.NotNull(GamePlayer.Find("ViewCar(Clone)"));
		Assert.Equal(TutorialMode.modeGetCar, AdController.instance.tutorialMode);
		// A car bought and a car upgraded end the tutorial; the main menu then brings up the due sign-in.
		TestGame.Play("wait 1", "click cars1", "click btnBuyCar", "click btnToUpgradePanel", "click btnUpgrade", "click btnBack", "click btnBack", "wait 1");
		Assert.Equal(TutorialMode.over, AdController.instance.tutorialMode);
		Assert.NotNull(GamePlayer.Find("ViewSignIn(Clone)"));

		int coins = GameSettings.CountCoin;
		TestGame.Restart();
		GamePlayer.Start();
		string shown = TestGame.Play("wait 1", "screen");
		Assert.Contains("scene: " + Constant.SCENE_NAME_COMMON, shown);
		Assert.Contains("[btnCoin] " + coins, shown);
		Assert.False(GamePlayer.Execute("quit", System.IO.TextWriter.Null));
	}

	[Fact]
	public void LogoWaitsItsTimeThenLoadsItsNextScene()
	{
		TestGame.Fresh();
		GamePlayer.Start(Scenes.Logo);
		TestGame.Play("wait 4.9");
		Assert.Equal(Scenes.Logo, EngineHost.ActiveScene);
		TestGame.Play("wait 0.1");
		Assert.Equal("TestScene", EngineHost.ActiveScene);
	}
}
