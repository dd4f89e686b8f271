/*
 * Turns each Enums.ExpectedDeposit band into its display text with a switch; the texts spell out
 * the euro bounds, so they must be edited together with the bands they describe.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.ExpectedDeposit"/> member.
	/// </summary>
	public static class ExpectedDepositExtensions
	{
		public static string ToText(this Enums.ExpectedDeposit value)
		{
			switch (value)
			{
				case Enums.ExpectedDeposit.Less10000Euro:
					return "Less than EUR 10,000";
				case Enums.ExpectedDeposit.Between10001To50000Euro:
					return "EUR 10,001 - 50,000";
				case Enums.ExpectedDeposit.Between50001To100000Euro:
					return "EUR 50,001 - 100,000";
				case Enums.ExpectedDeposit.MoreThan100001Euro:
					return "More than EUR 100,001";
				// Undefined values, for instance an integer cast to the enum, throw rather than
				// return empty text.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
