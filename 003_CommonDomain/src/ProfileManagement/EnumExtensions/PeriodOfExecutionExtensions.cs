/*
 * Maps each Enums.PeriodOfExecution member to its display text with a switch, including
 * NotSpecified, which PeriodOfExecutionQuestion offers no instance for.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.PeriodOfExecution"/> member.
	/// </summary>
	public static class PeriodOfExecutionExtensions
	{
		public static string ToText(this Enums.PeriodOfExecution value)
		{
			switch (value)
			{
				case Enums.PeriodOfExecution.Never:
					return "Never";
				case Enums.PeriodOfExecution.InTheLastYear:
					return "In the last year";
				case Enums.PeriodOfExecution.InTheLast2Or3Years:
					return "In the last 2 or 3 years";
				case Enums.PeriodOfExecution.MoreThan3YearsAgo:
					return "More than 3 years ago";
				case Enums.PeriodOfExecution.NotSpecified:
					return "Not specified";
				// Values outside the five members, for instance a cast integer, throw
				// ArgumentOutOfRangeException with the value attached.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
