/*
 * Provides the four loss-tolerance answers as fixed, non-blank instances, each wrapping the
 * Enums.RiskLosing member of the same name.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// How much of the investment the client can afford to lose.
	/// </summary>
	public sealed class RiskLosingQuestion : QuestionnaireEnum<Enums.RiskLosing>, IRiskLosingQuestion
	{
		public static readonly RiskLosingQuestion AllOfIt = new RiskLosingQuestion(Enums.RiskLosing.AllOfIt);
		public static readonly RiskLosingQuestion MostOfIt = new RiskLosingQuestion(Enums.RiskLosing.MostOfIt);
		public static readonly RiskLosingQuestion SomeOfIt = new RiskLosingQuestion(Enums.RiskLosing.SomeOfIt);
		/// <summary>
		/// None is an ordinary answer, not a blank one; it is scored and counts as answered.
		/// </summary>
		public static readonly RiskLosingQuestion None = new RiskLosingQuestion(Enums.RiskLosing.None);

		private RiskLosingQuestion(Enums.RiskLosing value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
