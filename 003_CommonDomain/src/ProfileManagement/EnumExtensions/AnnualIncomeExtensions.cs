/*
 * Maps each Enums.AnnualIncome member to a fixed display string through a switch; it takes no
 * culture and looks up no resource, so the same member always gives the same text.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.AnnualIncome"/> member.
	/// </summary>
	public static class AnnualIncomeExtensions
	{
		public static string ToLocalizedString(this Enums.AnnualIncome value)
		{
			switch (value)
			{
				case Enums.AnnualIncome.Range1:
					return "Up to 20K";
				case Enums.AnnualIncome.Range2:
					return "20K - 50K";
				case Enums.AnnualIncome.Range3:
					return "50K - 100K";
				case Enums.AnnualIncome.Range4:
					return "100K - 500K";
				case Enums.AnnualIncome.Range5:
					return "500K and above";
				case Enums.AnnualIncome.Range6:
					return "Range 6";
				case Enums.AnnualIncome.Range7:
					return "Range 7";
				default:
					// Reached by any value not listed above, such as an integer cast to the enum,
					// which throws rather than returning text.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
