/*
 * Holds the fixed set of amount-of-trades answers as static QuestionnaireEnum instances, each
 * wrapping one Enums.AmountOfTrades member; the private constructor keeps any other instance from
 * being made outside the class.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// How many trades the client made.
	/// </summary>
	public sealed class AmountOfTradesQuestion : QuestionnaireEnum<Enums.AmountOfTrades>, IAmountOfTradesQuestion
	{
		public static readonly AmountOfTradesQuestion MoreThan40Times = new AmountOfTradesQuestion(Enums.AmountOfTrades.MoreThan40Times);
		public static readonly AmountOfTradesQuestion From20To30Times = new AmountOfTradesQuestion(Enums.AmountOfTrades.From20To30Times);
		public static readonly AmountOfTradesQuestion UpTo20Times = new AmountOfTradesQuestion(Enums.AmountOfTrades.UpTo20Times);
		public static readonly AmountOfTradesQuestion Never = new AmountOfTradesQuestion(Enums.AmountOfTrades.Never);

		/// <summary>
		/// Every field leaves isBlank false, so none of these answers counts as unanswered.
		/// </summary>
		private AmountOfTradesQuestion(Enums.AmountOfTrades value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
