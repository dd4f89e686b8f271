/*
 * Returns the display text for each of the four Enums.MaritalStatus members through a switch.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.MaritalStatus"/> member.
	/// </summary>
	public static class MaritalStatusExtensions
	{
		public static string ToText(this Enums.MaritalStatus value)
		{
			switch (value)
			{
				case Enums.MaritalStatus.Married:
					return "Married";
				case Enums.MaritalStatus.MarriedWithKids:
					return "Married with kids";
				case Enums.MaritalStatus.SingleParent:
					return "Single parent";
				case Enums.MaritalStatus.Single:
					return "Single";
				// Any other value throws, so adding a member to the enum requires a case here.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
