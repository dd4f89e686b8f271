using System;
using System.Globalization;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ProfileManagement
{
	/// <summary>
	/// Profile dates travel as ISO 8601 calendar dates ("1980-02-29"); the time of day is not sent
	/// and a read date is a UTC midnight.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IProfileDateSerializer))]
	public class ProfileDateSerializer : IProfileDateSerializer
	{
		private const string Format = "yyyy-MM-dd";

		public DateTime? TryDeserialize(string protoDateTime)
		{
			DateTime dateTime;
			return DateTime.TryParseExact(protoDateTime, Format, CultureInfo.InvariantCulture,
			                              DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dateTime)
				? dateTime
				: (DateTime?)null;
		}

		public string Serialize(DateTime utcDateTime)
		{
			return utcDateTime.ToString(Format, CultureInfo.InvariantCulture);
		}
	}
}
