using System;
using System.Collections;
using System.Collections.Generic;
using fastJSON;
using UnityEngine;

/// <summary>
/// Talks to the game's server: uploads the player (name, avatar, car) and their race records, and
/// asks for the rankings and award races. Each reply comes a frame after its request, in the order
/// sent, and is read into its Response* class.
/// </summary>
public class OnlineController : MonoBehaviour
{
	const string KEY_USER_ID = "ONLINE_USER_ID";

	/// <summary>
	/// Rows asked for one ranking page.
	/// </summary>
	public const int PAGE_SIZE = 10;

	private static OnlineController instance;

	/// <summary>
	/// Made on first use and kept across scenes.
	/// </summary>
	public static OnlineController Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject("OnlineController");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<OnlineController>();
			}
			return instance;
		}
	}

	/// <summary>
	/// The server's id for this player; 0 until the first update is answered.
	/// </summary>
	public static int UserId {
		get { return PlayerPrefs.GetInt(KEY_USER_ID, 0); }
	}

	/// <summary>
	/// Sends the player's name, avatar, skill, wealth, car and every level record they hold.
	/// </summary>
	public void UpdateAll()
	{
		WealthManager.UpdateWealth();
		CarInfo car = CarInfoManager.GetCurrentCarInfo();
		EntityUserInfo user = new EntityUserInfo();
		user.userName = GameSettings.HeroName;
		user.userIcon = GameSettings.AvatarIndex;
		// The game keeps no finer skill count than the player's rank.
		user.skillPoint = ArchiveInfoManager.GetCurrentArchivement().SkillPoint;
		user.wealth = WealthManager.Wealth;
		user.carId = car.GID;
		user.carLevel = car.Level;
		user.carPaint = car.GetCurrentSelectedPaint().GID;
		user.n2oCount = GameSettings.CountN2O;

		List<EntityRecord> records = new List<EntityRecord>();
		foreach (LevelInfo level in LevelInfoData.datas) {
			if (level.RecordTime > 0f) {
				EntityRecord record = new EntityRecord();
				record.levelId = level.Id;
				record.raceTime = level.RecordTime;
				records.Add(record);
			}
		}

		Dictionary<string, object> request = new Dictionary<string, object>();
		request["user"] = user;
		request["records"] = records;
		Send<ResponseUpdate>("user/update", request, OnUpdated);
	}

	private void OnUpdated(ResponseUpdate response)
	{
		if (response.status == 1 && response.user.userId.HasValue) {
			PlayerPrefs.SetInt(KEY_USER_ID, response.user.userId.Value);
		}
	}

	/// <summary>
	/// Players ranked by skill point or wealth, best first.
	/// </summary>
	public void QueryUsers(ViewOnline.TabEnum order, Action<ResponseUserQuery> onReply)
	{
		Dictionary<string, object> request = Request();
		request["order"] = order == ViewOnline.TabEnum.Wealth ? "wealth" : "skillPoint";
		Send("user/query", request, onReply);
	}

	/// <summary>
	/// Best times on one level, fastest first.
	/// </summary>
	public void QueryRecords(int levelId, Action<ResponseRecordQuery> onReply)
	{
		Dictionary<string, object> request = Request();
		request["levelId"] = levelId;
		Send("record/query", request, onReply);
	}

	/// <summary>
	/// Today's award races.
	/// </summary>
	public void QueryAwardRank(Action<ResponseAwardRank> onReply)
	{
		Send("award/query", Request(), onReply);
	}

	/// <summary>
	/// The ranked players who race as rivals in one award race.
	/// </summary>
	public void QueryAIInfo(int matchId, Action<ResponseAIInfo> onReply)
	{
		Dictionary<string, object> request = Request();
		request["matchId"] = matchId;
		Send("award/ai", request, onReply);
	}

	private Dictionary<string, object> Request()
	{
		Dictionary<string, object> request = new Dictionary<string, object>();
		request["count"] = PAGE_SIZE;
		return request;
	}

	private void Send<T>(string action, Dictionary<string, object> request, Action<T> onReply)
	{
		StartCoroutine(Post(action, request, onReply));
	}

	/// <summary>
	/// Answered on the next frame, like a round trip. The user id is put in when posted, so a
	/// request sent before the first update was answered still carries it.
	/// </summary>
	private IEnumerator Post<T>(string action, Dictionary<string, object> request, Action<T> onReply)
	{
		yield return null;
		request["userId"] = UserId;
		T response = JSON.ToObject<T>(GameServer.Post(action, JSON.ToJSON(request)));
		if (onReply != null) {
			onReply(response);
		}
	}
}
