/*
 * Converts objects to and from JSON with one settings object used in both directions. Output is
 * indented, and enums are written and read as their names rather than their numbers.
 */
namespace Common.Infrastructure.Connection.JsonSerialization
{
	using Common.Domain.JsonSerialization;
	using Core.Container.Attributes;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;

	/// <summary>
	/// Registered as a single instance, so every consumer shares these settings, and text written
	/// by one caller reads back the same way through any other.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IJsonSerializationService))]
	public class JsonSerializationService : IJsonSerializationService
	{
		public JsonSerializationService()
		{
			JsonSerializerSettings = new JsonSerializerSettings
				{
					Formatting = Formatting.Indented,
					Converters = {new StringEnumConverter()}
				};
		}

		protected JsonSerializerSettings JsonSerializerSettings { get; }

		public string Serialize<T>(T content)
		{
			return JsonConvert.SerializeObject(content, JsonSerializerSettings);
		}

		public T Deserialize<T>(string serializedContent)
		{
			return JsonConvert.DeserializeObject<T>(serializedContent, JsonSerializerSettings);
		}
	}
}
