/*
 * Gives the display text for each Enums.RelevantEducation member through a switch, NotSpecified
 * included.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
	/// <summary>
	/// The answer text shown for each <see cref="Enums.RelevantEducation"/> member.
	/// </summary>
	public static class RelevantEducationExtensions
	{
		public static string ToText(this Enums.RelevantEducation value)
		{
			switch (value)
			{
				case Enums.RelevantEducation.YesFromRelevantRole:
					return "Yes, from a relevant role";
				case Enums.RelevantEducation.YesIHaveRelevantProfessionalQualification:
					return "Yes, I have a relevant professional qualification";
				// This text points to the two answers above it, so it reads correctly only when
				// listed after them.
				case Enums.RelevantEducation.YesAsPerBothOptionsAbove:
					return "Yes, as per both options above";
				case Enums.RelevantEducation.No:
					return "No";
				case Enums.RelevantEducation.NotSpecified:
					return "Not specified";
				// Undefined values throw ArgumentOutOfRangeException carrying the value.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
