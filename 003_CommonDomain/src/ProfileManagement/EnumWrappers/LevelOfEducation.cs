/*
 * Gives the education-level answers as fixed instances, one of them blank to mark an unset answer.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's level of education answer; NotSpecified is the unset placeholder.
	/// </summary>
	public sealed class LevelOfEducation : QuestionnaireEnum<Enums.LevelOfEducation>, ILevelOfEducation
	{
		/// <summary>
		/// Carries the enum's default value, which may equal a real member, so only the blank flag
		/// marks it as unset.
		/// </summary>
		public static readonly LevelOfEducation NotSpecified = new LevelOfEducation(default(Enums.LevelOfEducation), true);
		/// <summary>
		/// SecondaryHighSchool and Doctorate wrap Secondary and DoctorDegree, so field and member
		/// names differ.
		/// </summary>
		public static readonly LevelOfEducation SecondaryHighSchool = new LevelOfEducation(Enums.LevelOfEducation.Secondary);
		public static readonly LevelOfEducation BachelorDegree = new LevelOfEducation(Enums.LevelOfEducation.BachelorDegree);
		public static readonly LevelOfEducation MasterDegree = new LevelOfEducation(Enums.LevelOfEducation.MasterDegree);
		public static readonly LevelOfEducation Doctorate = new LevelOfEducation(Enums.LevelOfEducation.DoctorDegree);

		private LevelOfEducation(Enums.LevelOfEducation value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
