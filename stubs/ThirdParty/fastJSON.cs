// Stands in for the fastJSON library on this machine: JSON hands on to System.Text.Json
// (fields and public properties, names read case-insensitively, null members left out on write).
using System.Text.Json;
using System.Text.Json.Serialization;

namespace fastJSON
{
	public static class JSON
	{
		static readonly JsonSerializerOptions Options = new JsonSerializerOptions
		{
			IncludeFields = true,
			PropertyNameCaseInsensitive = true,
			DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
		};

		public static string ToJSON(object obj)
		{
			return JsonSerializer.Serialize(obj, obj != null ? obj.GetType() : typeof(object), Options);
		}

		public static T ToObject<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, Options);
		}
	}
}
