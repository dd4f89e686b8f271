using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.MaximumVolume"/> member.
	/// </summary>
	public static class MaximumVolumeExtensions
	{
		public static string ToText(this Enums.MaximumVolume value)
		{
			switch (value)
			{
				case Enums.MaximumVolume.Euro10K:
					return "EUR 10K";
				case Enums.MaximumVolume.Euro30K:
					return "EUR 30K";
				case Enums.MaximumVolume.Euro13K:
					return "EUR 13K";
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
