/*
 * Maps each answer to a fixed English string through a switch.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.AmountOfTrades"/> member.
	/// </summary>
	public static class AmountOfTradesExtensions
	{
		public static string ToText(this Enums.AmountOfTrades value)
		{
			switch (value)
			{
				case Enums.AmountOfTrades.MoreThan40Times:
					return "More than 40 times";
				case Enums.AmountOfTrades.From20To30Times:
					return "20 to 30 times";
				case Enums.AmountOfTrades.UpTo20Times:
					return "Up to 20 times";
				case Enums.AmountOfTrades.Never:
					return "Never";
				case Enums.AmountOfTrades.NotSpecified:
					return "Not specified";
				default:
					// A value outside the five named members, such as one cast from an int, throws
					// ArgumentOutOfRangeException instead of returning text.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
