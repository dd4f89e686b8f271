/*
 * Turns each Enums.TotalEstimatedNetWorth range into display text with a switch; the texts match
 * those of AnnualIncomeExtensions, so a change to one list is not carried to the other.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.TotalEstimatedNetWorth"/> member.
	/// </summary>
	public static class TotalEstimatedNetWorthExtensions
	{
		public static string ToText(this Enums.TotalEstimatedNetWorth value)
		{
			switch (value)
			{
				case Enums.TotalEstimatedNetWorth.Range1:
					return "Up to 20K";
				case Enums.TotalEstimatedNetWorth.Range2:
					return "20K - 50K";
				case Enums.TotalEstimatedNetWorth.Range3:
					return "50K - 100K";
				case Enums.TotalEstimatedNetWorth.Range4:
					return "100K - 500K";
				case Enums.TotalEstimatedNetWorth.Range5:
					return "500K and above";
				case Enums.TotalEstimatedNetWorth.Range6:
					return "Range 6";
				case Enums.TotalEstimatedNetWorth.Range7:
					return "Range 7";
				// Reached only by values outside the seven members, which throw
				// ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
