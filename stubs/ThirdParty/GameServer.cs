// Stand-in for the game's online server: the user, race-record, ranking and award-race service that
// OnlineController reaches. It runs in this process (no network, no address): Post takes a request
// (action and JSON body) and answers JSON in the shape of the game's Response* classes. It keeps
// what it is sent (users and their best race time per level) in memory and answers from that. The
// award races of the day are the server's own plan (Matches); rivals for one are the other players,
// best skill first, with their own car, icon and nitro count (crash count 0: the game sends none).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

public static class GameServer
{
	/// <summary>Award races the server offers each day: EntityAwardRank.</summary>
	public static readonly string[] Matches =
	{
		"{\"matchId\":1,\"name\":\"Award Cup\",\"levelId\":0,\"trackDir\":0,\"trackLap\":2}",
	};

	/// <summary>Most rivals sent for one award race.</summary>
	public const int MaxRivals = 5;

	/// <summary>Each request as "action body", in order.</summary>
	public static readonly List<string> log = new List<string>();

	static readonly List<JsonObject> users = new List<JsonObject>();
	static readonly List<JsonObject> records = new List<JsonObject>();
	static int lastRaceId;

	/// <summary>Forgets every user and record.</summary>
	public static void Reset()
	{
		log.Clear();
		users.Clear();
		records.Clear();
		lastRaceId = 0;
	}

	/// <summary>Answers one request. Actions: user/update, user/query, record/query, award/query, award/ai.</summary>
	public static string Post(string action, string json)
	{
		log.Add(action + " " + json);
		JsonObject req = JsonNode.Parse(json).AsObject();
		JsonObject reply;
		switch (action)
		{
			case "user/update": reply = UpdateUser(req); break;
			case "user/query": reply = QueryUsers(req); break;
			case "record/query": reply = QueryRecords(req); break;
			case "award/query": reply = QueryMatches(); break;
			case "award/ai": reply = QueryRivals(req); break;
			default: reply = new JsonObject { ["status"] = 0 }; break;
		}
		return reply.ToJsonString();
	}

	// {userId, user: EntityUserInfo, records: [EntityRecord]} -> ResponseUpdate. A user without a
	// known userId is new; a record is kept when it beats the user's time on that level.
	static JsonObject UpdateUser(JsonObject req)
	{
		JsonObject sent = req["user"].AsObject();
		int id = Int(req["userId"]);
		JsonObject user = users.FirstOrDefault(u => Int(u["userId"]) == id);
		if (user == null)
		{
			id = users.Count + 1;
			user = new JsonObject();
			users.Add(user);
		}
		foreach (var field in sent) user[field.Key] = field.Value?.DeepClone();
		user["userId"] = id;

		var results = new JsonArray();
		foreach (JsonNode node in req["records"]?.AsArray() ?? new JsonArray())
		{
			int level = Int(node["levelId"]);
			float time = (float)node["raceTime"];
			JsonObject best = records.FirstOrDefault(r => Int(r["userId"]) == id && Int(r["levelId"]) == level);
			if (best == null || time < (float)best["raceTime"])
			{
				records.Remove(best);
				records.Add(new JsonObject { ["userId"] = id, ["levelId"] = level, ["raceTime"] = time });
			}
			results.Add(new JsonObject { ["status"] = 1, ["raceId"] = ++lastRaceId });
		}
		return new JsonObject
		{
			["status"] = 1,
			["user"] = new JsonObject { ["status"] = 1, ["userId"] = id },
			["records"] = results,
		};
	}

	// {userId, order: "skillPoint" | "wealth", count} -> ResponseUserQuery, highest first.
	static JsonObject QueryUsers(JsonObject req)
	{
		string order = (string)req["order"];
		List<JsonObject> ranked = users.OrderByDescending(u => Int(u[order])).ToList();
		return Page(req, ranked, "userList", u => u);
	}

	// {userId, levelId, count} -> ResponseRecordQuery, fastest first, with each player's name and icon.
	static JsonObject QueryRecords(JsonObject req)
	{
		int level = Int(req["levelId"]);
		List<JsonObject> ranked = records.Where(r => Int(r["levelId"]) == level)
			.OrderBy(r => (float)r["raceTime"]).ToList();
		return Page(req, ranked, "recordList", r =>
		{
			JsonObject user = users.First(u => Int(u["userId"]) == Int(r["userId"]));
			JsonObject row = (JsonObject)r.DeepClone();
			row["userName"] = user["userName"]?.DeepClone();
			row["userIcon"] = user["userIcon"]?.DeepClone();
			return row;
		});
	}

	// The first `count` of a ranking, with the asking user's place (0 when not ranked).
	static JsonObject Page(JsonObject req, List<JsonObject> ranked, string listName, Func<JsonObject, JsonObject> row)
	{
		int id = Int(req["userId"]);
		var list = new JsonArray();
		foreach (JsonObject r in ranked.Take(Int(req["count"]))) list.Add(row(r).DeepClone());
		return new JsonObject
		{
			["status"] = 1,
			["myPosition"] = ranked.FindIndex(r => Int(r["userId"]) == id) + 1,
			["totalCount"] = ranked.Count,
			["pageOffset"] = 1,
			[listName] = list,
		};
	}

	// {} -> ResponseAwardRank: today's date (yyyyMMdd) and the award races.
	static JsonObject QueryMatches()
	{
		var list = new JsonArray();
		foreach (string m in Matches) list.Add(JsonNode.Parse(m));
		return new JsonObject
		{
			["status"] = 1,
			["curDate"] = long.Parse(DateTime.Now.ToString("yyyyMMdd")),
			["matchList"] = list,
		};
	}

	// {userId, matchId} -> ResponseAIInfo: the other players, best skill first, as rivals.
	static JsonObject QueryRivals(JsonObject req)
	{
		int id = Int(req["userId"]);
		var list = new JsonArray();
		foreach (JsonObject u in users.Where(u => Int(u["userId"]) != id).OrderByDescending(u => Int(u["skillPoint"])).Take(MaxRivals))
		{
			list.Add(new JsonObject
			{
				["aiName"] = u["userName"]?.DeepClone(),
				["aiIcon"] = Int(u["userIcon"]),
				["skillPoint"] = Int(u["skillPoint"]),
				["carId"] = Int(u["carId"]),
				["carLevel"] = Int(u["carLevel"]),
				["carPaint"] = Int(u["carPaint"]),
				["crashCount"] = 0,
				["n2oCount"] = Int(u["n2oCount"]),
			});
		}
		return new JsonObject { ["status"] = 1, ["aiList"] = list };
	}

	static int Int(JsonNode node)
	{
		return node == null ? 0 : (int)node;
	}
}
