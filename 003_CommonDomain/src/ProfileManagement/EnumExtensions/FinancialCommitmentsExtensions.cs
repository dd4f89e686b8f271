/*
 * Gives each Enums.FinancialCommitments member its display text through a switch; each text is the
 * member name broken into lower-case words after the first.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.FinancialCommitments"/> member.
	/// </summary>
	public static class FinancialCommitmentsExtensions
	{
		public static string ToText(this Enums.FinancialCommitments value)
		{
			switch (value)
			{
				case Enums.FinancialCommitments.Rent:
					return "Rent";
				case Enums.FinancialCommitments.Loan:
					return "Loan";
				case Enums.FinancialCommitments.MortgagePayments:
					return "Mortgage payments";
				case Enums.FinancialCommitments.Other:
					return "Other";
				case Enums.FinancialCommitments.NoRegularFinancialCommitments:
					return "No regular financial commitments";
				// Any value not named above, such as an integer cast to the enum, throws
				// ArgumentOutOfRangeException, so a new member needs a case here.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
