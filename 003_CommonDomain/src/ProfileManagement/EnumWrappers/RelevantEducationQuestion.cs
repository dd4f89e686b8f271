/*
 * Offers the relevant-education answers as four fixed instances, each wrapping the
 * Enums.RelevantEducation member with the same name; the private constructor allows no others.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// Whether the client has relevant education or experience.
	/// </summary>
	public sealed class RelevantEducationQuestion : QuestionnaireEnum<Enums.RelevantEducation>, IRelevantEducationQuestion
	{
		public static readonly RelevantEducationQuestion YesFromRelevantRole = new RelevantEducationQuestion(Enums.RelevantEducation.YesFromRelevantRole);
		public static readonly RelevantEducationQuestion YesIHaveRelevantProfessionalQualification = new RelevantEducationQuestion(Enums.RelevantEducation.YesIHaveRelevantProfessionalQualification);
		public static readonly RelevantEducationQuestion YesAsPerBothOptionsAbove = new RelevantEducationQuestion(Enums.RelevantEducation.YesAsPerBothOptionsAbove);
		/// <summary>
		/// Enums.RelevantEducation.NotSpecified has no instance, and no field is blank, so every
		/// answer here counts as given.
		/// </summary>
		public static readonly RelevantEducationQuestion No = new RelevantEducationQuestion(Enums.RelevantEducation.No);

		private RelevantEducationQuestion(Enums.RelevantEducation value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
