/*
 * Offers the four marital-status answers as fixed instances wrapping the Enums.MaritalStatus
 * member of the same name; the private constructor allows no others.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The marital status answers.
	/// </summary>
	public sealed class MaritalStatusQuestion : QuestionnaireEnum<Enums.MaritalStatus>, IMaritalStatusQuestion
	{
		public static readonly MaritalStatusQuestion Married = new MaritalStatusQuestion(Enums.MaritalStatus.Married);
		public static readonly MaritalStatusQuestion MarriedWithKids = new MaritalStatusQuestion(Enums.MaritalStatus.MarriedWithKids);
		public static readonly MaritalStatusQuestion SingleParent = new MaritalStatusQuestion(Enums.MaritalStatus.SingleParent);
		public static readonly MaritalStatusQuestion Single = new MaritalStatusQuestion(Enums.MaritalStatus.Single);

		/// <summary>
		/// No field sets isBlank, so every instance counts as answered in the appropriateness
		/// checks and is scored.
		/// </summary>
		private MaritalStatusQuestion(Enums.MaritalStatus value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
