/*
 * Runs the online features against GameServer, whose state Fresh resets for each test. OtherPlayer
 * posts other phones' players as the JSON their game would upload. Results are read three ways:
 * ranking rows from the ViewOnline tabs, requests logged in GameServer.log, and replies to
 * OnlineController queries caught by Reply after one frame. RunUntil advances EngineHost one
 * second at a time for races that take longer.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Online ranking, record upload and the award race against ranked rivals.</summary>
public class OnlineTests
{
	/// <summary>A new game with an empty server, its settings loaded as at a start of the program.</summary>
	static void Fresh()
	{
		TestGame.Fresh();
		// Reset empties the server, so the rankings hold only the players a test posts.
		GameServer.Reset();
		GameSettings.isLoaded = false;
		GameSettings.LoadData();
	}

	/// <summary>Another phone's player, as their game uploads them: a best time on levels 0, 1 and 54.</summary>
	static void OtherPlayer(string name, int skill, int wealth, float time)
	{
		CarInfo car = CarInfoManager.GetCarInfoById(CarInfoData.CAR_02);
		// InvariantCulture keeps decimal points in the JSON; the doubled braces are literal braces
		// in string.Format.
		string user = string.Format(CultureInfo.InvariantCulture,
			"{{\"userName\":\"{0}\",\"userIcon\":5,\"skillPoint\":{1},\"wealth\":{2},\"carId\":{3},\"carLevel\":1,\"carPaint\":{4},\"n2oCount\":2}}",
			name, skill, wealth, car.GID, car.PaintArray[0].GID);
		// The same time is written for all three levels.
		string records = "[{\"levelId\":0,\"raceTime\":@},{\"levelId\":1,\"raceTime\":@},{\"levelId\":54,\"raceTime\":@}]".Replace("@", time.ToString(CultureInfo.InvariantCulture));
		GameServer.Post("user/update", "{\"user\":" + user + ",\"records\":" + records + "}");
	}

	static int Updates()
	{
		// Counts the user/update requests the server received, to tell whether the game sent one.
		return GameServer.log.Count(l => l.StartsWith("user/update"));
	}

	static string[] Rows(TabRecord page)
	{
		// Only active row labels are read, since unused rows are hidden.
		return page.labelRows.Where(l => l.gameObject.activeSelf).Select(l => l.text).ToArray();
	}

	/// <summary>Runs the game until the condition holds, at most the given seconds.</summary>
	static void RunUntil(System.Func<bool> done, float seconds)
	{
		// Steps one second at a time and stops as soon as done holds; the final assertion fails
		// the test if the limit came first.
		for (float t = 0f; t < seconds && !done(); t += 1f) EngineHost.Run(1f);
		Assert.True(done());
	}

	/// <summary>The reply to one request, a frame after it is sent.</summary>
	static T Reply<T>(System.Action<System.Action<T>> ask) where T : class
	{
		T reply = null;
		ask(r => reply = r);
		// One frame is enough for the server's reply to reach the callback.
		TestGame.Play("wait 0");
		return reply;
	}

	[Fact]
	public void OnlineViewWaitsForTheServerFillsEachTabAndSendsOnlyAChangedAvatar()
	{
		Fresh();
		OtherPlayer("Ann", 1000, 999999, 61.5f);
		GameSettings.HeroName = "Me";
		// 7000 is stored for level 54, and the exam ranking shows it as 70 seconds.
		PlayerPrefs.SetInt(LevelInfo.KEY_RECORD_TIME + 54, 7000);
		new GameObject("PanelRoot").tag = "PanelRoot";

		ViewOnline.Show(null, null, ViewOnline.TabEnum.Exam);
		ViewOnline view = Object.FindObjectOfType<ViewOnline>();
		TabRecord[] pages = view.tabWidget.tabs;
		// On the first frame the waiting label shows string 27 followed by dots; the next frame
		// fills the table.
		TestGame.Play("wait 0");
		Assert.True(view.labelWaiting.gameObject.activeSelf);
		Assert.Equal(i18n.GetString(27) + "...", view.labelWaiting.text);
		Assert.True(view.tblExam.gameObject.activeSelf);
		Assert.False(pages[0].gameObject.activeSelf);

		TestGame.Play("wait 0");
		Assert.False(view.labelWaiting.gameObject.activeSelf);
		Assert.Equal(new[] { "1. Ann  " + Utils.ConvertTime2String(61.5f), "2. Me  " + Utils.ConvertTime2String(70f) }, Rows(view.tblExam));

		// Each tab is filled after its own frame; the level tab lists only Ann.
		TestGame.Play("click tabSkill", "wait 0");
		Assert.Equal(new[] { "1. Ann  1000", "2. Me  " + ArchiveInfoManager.GetCurrentArchivement().SkillPoint }, Rows(pages[0]));
		TestGame.Play("click tabWealth", "wait 0");
		Assert.Equal(new[] { "1. Ann  999999", "2. Me  " + WealthManager.Wealth }, Rows(pages[1]));
		TestGame.Play("click tabLevel", "wait 0");
		Assert.Equal(new[] { "1. Ann  " + Utils.ConvertTime2String(61.5f) }, Rows(view.tblLevel));

		// The avatar editor closed without a change sends nothing; a new icon is sent, then the page asked again.
		int sent = Updates();
		// Closing the avatar editor unchanged posts nothing. After btnNextAvatar, closing posts
		// one update with the new icon, shows the waiting label until the reply, then hides it.
		TestGame.Play("click btnAvatar", "click btnClose", "wait 0.1");
		Assert.Equal(sent, Updates());
		TestGame.Play("click btnAvatar", "click btnNextAvatar");
		UICamera.Click(GamePlayer.Find("btnClose"));
		Assert.True(view.labelWaiting.gameObject.activeSelf);
		TestGame.Play("wait 0");
		Assert.Equal(sent + 1, Updates());
		Assert.Contains("\"userIcon\":" + GameSettings.AvatarIndex, GameServer.log.Last(l => l.StartsWith("user/update")));
		Assert.False(view.labelWaiting.gameObject.activeSelf);

		TestGame.Play("click btnBack");
		Assert.Null(Object.FindObjectOfType<ViewOnline>());
	}

	[Fact]
	public void FinishedRaceRecordAndNameReachTheServerAndComeBackRanked()
	{
		Fresh();
		OtherPlayer("Ann", 0, 0, 30f);
		OtherPlayer("Bob", 0, 0, 300f);
		GameSettings.HeroName = "Me";
		LevelInfo level = LevelInfoManager.GetLevelInfoByLevelId(1);
		VehicleInfo vehicle = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
		RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(level, vehicle), vehicle, 1, true);
		// Runs for up to 200 seconds, until the level's record time is set by the finished race.
		RunUntil(() => level.RecordTime > 0f, 200f);

		// Back at the menu scene, MainController sends the player and their records.
		Constant.ReplaceScene(Application.loadedLevelName, Constant.SCENE_NAME_MAIN);
		// Two frames let the main scene send the user update after the scene change.
		TestGame.Play("wait 0", "wait 0");
		Assert.Contains("\"userName\":\"Me\"", GameServer.log.Last());

		ResponseRecordQuery records = Reply<ResponseRecordQuery>(r => OnlineController.Instance.QueryRecords(1, r));
		// Me's time falls between 30 and 300 seconds, so Me ranks second, matching myPosition 2,
		// and the uploaded time equals the record to 2 decimals.
		Assert.Equal(new[] { "Ann", "Me", "Bob" }, records.recordList.Select(r => r.userName));
		Assert.Equal(level.RecordTime, records.recordList[1].raceTime.Value, 2);
		Assert.Equal(2, records.myPosition);
	}

	[Fact]
	public void AwardRaceShowsItsRankedRivalsOnTheLoadingScreenAndRacesThem()
	{
		Fresh();
		OtherPlayer("Bob", 10, 0, 0f);
		OtherPlayer("Ann", 1000, 0, 0f);
		ResponseAwardRank award = Reply<ResponseAwardRank>(r => OnlineController.Instance.QueryAwardRank(r));
		EntityAwardRank entry = award.matchList[0];
		// trackDir 1 makes the race run the track in reverse, as checked at the end.
		entry.trackDir = 1;
		AwardRankManager.StartRace(entry);
		TestGame.Play("wait 0", "wait 0");

		LoadingView loading = Object.FindObjectOfType<LoadingView>();
		Assert.Equal(entry.name, loading.labelTitle.text);
		Assert.EndsWith(i18n.GetString(91), loading.labelTrack.text);
		Assert.True(loading.panelAward.activeSelf);
		Assert.False(loading.panelRegular.activeSelf);
		string car = CarInfoManager.GetCarInfoById(CarInfoData.CAR_02).CarName;
		string[] Item(int i) => loading.panelAwardItems[i].GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
		// The first item is Ann with skill 1000, ahead of Bob with 10; with two rivals the third
		// item stays hidden.
		Assert.Equal(new[] { "Ann", ArchiveInfoManager.GetArchivementBySkillPoint(1000).ArchiveName, car }, Item(0));
		Assert.Equal("Bob", Item(1)[0]);
		Assert.Equal("Avatar_5", loading.panelAwardItems[0].GetComponentInChildren<UISprite>().spriteName);
		Assert.False(loading.panelAwardItems[2].activeSelf);

		RunUntil(() => RaceManager.instance != null, 10f);
		// The rivals race in the order shown, followed by the hero.
		Assert.Equal(new[] { "Ann", "Bob", GameSettings.HeroName }, RaceManager.instance.cars.Select(c => c.playerName));
		Assert.Equal(entry.trackLap.Value, RaceManager.levelConfig.circles);
		// Raced reverse: the section after the start line is the last one.
		WMRaceWay way = RaceManager.instance.raceway;
		// In reverse, the section after the start line is the last one in the array.
		Assert.Same(way.sections[way.sections.Length - 1], way.First.Next);
		Assert.Equal(CarInfoData.CAR_02, RaceManager.levelConfig.aiVehicles[0].carInfo.Id);
	}

	[Fact]
	public void BlackListedUserGetsNoOnlineButton()
	{
		// Outside Chinese the button is the video offer, shown whenever a video is ready.
		i18n.CurrentLanguage = (int)i18n.LanguageEnum.Chinese;
		try
		{
			foreach (bool black in new[] { false, true })
			{
				Fresh();
				((PhonePlatform)PlatformUtil.Instance).configParams["black_user"] = black ? "1" : "0";
				// Loading the main scene reads black_user, and the online button is active only
				// when it is 0.
				Constant.ReplaceScene(null, Constant.SCENE_NAME_MAIN);
				TestGame.Play("wait 0");
				MainView view = Object.FindObjectOfType<MainView>();
				Assert.Equal(!black, view.btnOnline.gameObject.activeSelf);
			}
		}
		finally
		{
			i18n.CurrentLanguage = (int)i18n.LanguageEnum.Default;
		}
	}

	[Fact]
	public void ThePlayerKeepsOneServerIdAcrossUpdatesAndRestarts()
	{
		Fresh();
		// Two updates sent before the first reply, then one after a restart of the game.
		OnlineController.Instance.UpdateAll();
		OnlineController.Instance.UpdateAll();
		TestGame.Play("wait 0");
		TestGame.Restart();
		OnlineController.Instance.UpdateAll();
		TestGame.Play("wait 0");
		ResponseUserQuery users = Reply<ResponseUserQuery>(r => OnlineController.Instance.QueryUsers(ViewOnline.TabEnum.Skill, r));
		Assert.Single(users.userList);
		Assert.Equal(1, users.myPosition);
	}

	[Fact]
	public void AvatarChangedInTheOnlineViewAlsoShowsOnTheMainMenu()
	{
		Fresh();
		Constant.ReplaceScene(null, Constant.SCENE_NAME_MAIN);
		TestGame.Play("wait 0");
		MainController main = Object.FindObjectOfType<MainController>();
		ViewOnline.Show(main);
		ViewOnline view = Object.FindObjectsOfType<ViewOnline>().Single();
		view.ShowAvarta();
		GameSettings.AvatarIndex = 6;
		// Because main was passed to Show, hiding the avatar editor carries the new index to the
		// main menu's drawer.
		view.HideAvarta(null);
		Assert.Equal("Avatar_6", main.mainView.drawerAvatar.imgAvatar.spriteName);
	}
}
