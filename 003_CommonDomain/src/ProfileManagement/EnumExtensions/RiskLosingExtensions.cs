/*
 * Maps each Enums.RiskLosing member, from all of it down to none, to its display text through a
 * switch.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.RiskLosing"/> member.
	/// </summary>
	public static class RiskLosingExtensions
	{
		public static string ToText(this Enums.RiskLosing value)
		{
			switch (value)
			{
				case Enums.RiskLosing.AllOfIt:
					return "All of it";
				case Enums.RiskLosing.MostOfIt:
					return "Most of it";
				case Enums.RiskLosing.SomeOfIt:
					return "Some of it";
				case Enums.RiskLosing.None:
					return "None";
				// Other values throw instead of yielding text.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
