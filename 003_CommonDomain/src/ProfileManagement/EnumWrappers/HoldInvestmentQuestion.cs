/*
 * Supplies the six holding-period answers as fixed instances, each wrapping the
 * Enums.HoldInvestment member with the same name, ordered from day trading to more than ten years.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// How long the client expects to hold an investment.
	/// </summary>
	public sealed class HoldInvestmentQuestion : QuestionnaireEnum<Enums.HoldInvestment>, IHoldInvestmentQuestion
	{
		public static readonly HoldInvestmentQuestion ForDayTrading = new HoldInvestmentQuestion(Enums.HoldInvestment.ForDayTrading);
		public static readonly HoldInvestmentQuestion LessThanAYear = new HoldInvestmentQuestion(Enums.HoldInvestment.LessThanAYear);
		public static readonly HoldInvestmentQuestion Between1To3Years = new HoldInvestmentQuestion(Enums.HoldInvestment.Between1To3Years);
		public static readonly HoldInvestmentQuestion Between3To5Years = new HoldInvestmentQuestion(Enums.HoldInvestment.Between3To5Years);
		public static readonly HoldInvestmentQuestion Between5To10Years = new HoldInvestmentQuestion(Enums.HoldInvestment.Between5To10Years);
		public static readonly HoldInvestmentQuestion MoreThan10Years = new HoldInvestmentQuestion(Enums.HoldInvestment.MoreThan10Years);

		/// <summary>
		/// Private, so these six fields are the only instances; none passes isBlank, so each one
		/// counts as an answer given in the questionnaire checks and scoring.
		/// </summary>
		private HoldInvestmentQuestion(Enums.HoldInvestment value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
