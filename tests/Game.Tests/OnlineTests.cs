using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Online ranking, record upload and the award race against ranked rivals (part 6).</summary>
public class OnlineTests
{
	/// <summary>A new game with an empty server, its settings loaded as at a start of the program.</summary>
	static void Fresh()
	{
		TestGame.Fresh();
		GameServer.Reset();
		GameSettings.isLoaded = false;
		GameSettings.LoadData();
	}

	/// <summary>Another phone's player, as their game uploads them: a best time on levels 0 and 54.</summary>
	static void OtherPlayer(string name, int skill, int wealth, float time)
	{
		CarInfo car = CarInfoManager.GetCarInfoById(CarInfoData.CAR_02);
		string user = string.Format(CultureInfo.InvariantCulture,
			"{{\"userName\":\"{0}\",\"userIcon\":5,\"skillPoint\":{1},\"wealth\":{2},\"carId\":{3},\"carLevel\":1,\"carPaint\":{4},\"n2oCount\":2}}",
			name, skill, wealth, car.GID, car.PaintArray[0].GID);
		string records = "[{\"levelId\":0,\"raceTime\":@},{\"levelId\":54,\"raceTime\":@}]".Replace("@", time.ToString(CultureInfo.InvariantCulture));
		GameServer.Post("user/update", "{\"user\":" + user + ",\"records\":" + records + "}");
	}

	static int Updates()
	{
		return GameServer.log.Count(l => l.StartsWith("user/update"));
	}

	static string[] Rows(TabRecord page)
	{
		return page.labelRows.Where(l => l.gameObject.activeSelf).Select(l => l.text).ToArray();
	}

	[Fact]
	public void OnlineViewWaitsForTheServerFillsEachTabAndSendsOnlyAChangedAvatar()
	{
		Fresh();
		OtherPlayer("Ann", 1000, 999999, 61.5f);
		GameSettings.HeroName = "Me";
		PlayerPrefs.SetInt(LevelInfo.KEY_RECORD_TIME + 54, 7000);
		new GameObject("PanelRoot").tag = "PanelRoot";

		ViewOnline.Show(null, null, ViewOnline.TabEnum.Exam);
		ViewOnline view = Object.FindObjectOfType<ViewOnline>();
		TabRecord[] pages = view.tabWidget.tabs;
		TestGame.Play("wait 0");
		Assert.True(view.labelWaiting.gameObject.activeSelf);
		Assert.Equal(i18n.GetString(27) + "...", view.labelWaiting.text);
		Assert.True(view.tblExam.gameObject.activeSelf);
		Assert.False(pages[0].gameObject.activeSelf);

		TestGame.Play("wait 0");
		Assert.False(view.labelWaiting.gameObject.activeSelf);
		Assert.Equal(new[] { "1. Ann  " + Utils.ConvertTime2String(61.5f), "2. Me  " + Utils.ConvertTime2String(70f) }, Rows(view.tblExam));

		TestGame.Play("click tabSkill", "wait 0");
		Assert.Equal(new[] { "1. Ann  1000", "2. Me  " + ArchiveInfoManager.GetCurrentArchivement().SkillPoint }, Rows(pages[0]));
		TestGame.Play("click tabWealth", "wait 0");
		Assert.Equal("1. Ann  999999", Rows(pages[1])[0]);
		TestGame.Play("click tabLevel", "wait 0");
		Assert.Equal(new[] { "1. Ann  " + Utils.ConvertTime2String(61.5f) }, Rows(view.tblLevel));

		// The avatar editor closed without a change sends nothing; a new icon is sent and shown.
		int sent = Updates();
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
}
