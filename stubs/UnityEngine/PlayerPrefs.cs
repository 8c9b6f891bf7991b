// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// PlayerPrefs, kept in "PlayerPrefs.json" under Application.persistentDataPath (loaded lazily, written on every change).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> s_Store;   // values are int, float or string

		/// <summary>
		/// Unity keeps PlayerPrefs in a platform store, such as the Windows registry or a
		/// preferences file, not in a JSON file under persistentDataPath.
		/// </summary>
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, object> Store
		{
			get
			{
				if (s_Store == null) s_Store = Load();
				return s_Store;
			}
		}

		internal static void ForgetCache() { s_Store = null; }

		static Dictionary<string, object> Load()
		{
			Dictionary<string, object> store = new Dictionary<string, object>();
			string path = FilePath;
			if (!File.Exists(path)) return store;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				JsonElement section;
				if (doc.RootElement.TryGetProperty("int", out section))
					foreach (JsonProperty p in section.EnumerateObject()) store[p.Name] = p.Value.GetInt32();
				if (doc.RootElement.TryGetProperty("float", out section))
					foreach (JsonProperty p in section.EnumerateObject()) store[p.Name] = p.Value.GetSingle();
				if (doc.RootElement.TryGetProperty("string", out section))
					foreach (JsonProperty p in section.EnumerateObject()) store[p.Name] = p.Value.GetString();
			}
			return store;
		}

		static void Write()
		{
			string path = FilePath;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (MemoryStream ms = new MemoryStream())
			{
				using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = true }))
				{
					w.WriteStartObject();
					w.WriteStartObject("int");
					foreach (KeyValuePair<string, object> kv in Store) if (kv.Value is int) w.WriteNumber(kv.Key, (int)kv.Value);
					w.WriteEndObject();
					w.WriteStartObject("float");
					foreach (KeyValuePair<string, object> kv in Store) if (kv.Value is float) w.WriteNumber(kv.Key, (float)kv.Value);
					w.WriteEndObject();
					w.WriteStartObject("string");
					foreach (KeyValuePair<string, object> kv in Store) if (kv.Value is string) w.WriteString(kv.Key, (string)kv.Value);
					w.WriteEndObject();
					w.WriteEndObject();
				}
				File.WriteAllBytes(path, ms.ToArray());
			}
		}

		static void Set(string key, object value)
		{
			Store[key] = value;
			// Every change rewrites the whole file at once. Unity instead writes PlayerPrefs to
			// disk on PlayerPrefs.Save or when the application quits.
			Write();
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Store.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value); }

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Store.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static void SetFloat(string key, float value) { Set(key, value); }

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Store.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
	}
}
