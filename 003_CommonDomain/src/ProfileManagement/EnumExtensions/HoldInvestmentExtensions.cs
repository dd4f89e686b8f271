/*
 * Converts each Enums.HoldInvestment period to its display text with a switch, one case per member
 * from day trading up to more than ten years.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.HoldInvestment"/> member.
	/// </summary>
	public static class HoldInvestmentExtensions
	{
		public static string ToText(this Enums.HoldInvestment value)
		{
			switch (value)
			{
				case Enums.HoldInvestment.ForDayTrading:
					return "For day trading";
				case Enums.HoldInvestment.LessThanAYear:
					return "Less than a year";
				case Enums.HoldInvestment.Between1To3Years:
					return "1 to 3 years";
				case Enums.HoldInvestment.Between3To5Years:
					return "3 to 5 years";
				case Enums.HoldInvestment.Between5To10Years:
					return "5 to 10 years";
				case Enums.HoldInvestment.MoreThan10Years:
					return "More than 10 years";
				// Reached by values outside the six members; it throws ArgumentOutOfRangeException
				// instead of returning a default text.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
