/*
 * Offers the seven trading-purpose answers as fixed instances, each wrapping the
 * Enums.TradingPurpose member with the same name; since the class is sealed and its constructor
 * private, no other instance can be created outside it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's main trading purpose.
	/// </summary>
	public sealed class TradingPurposeQuestion : QuestionnaireEnum<Enums.TradingPurpose>, ITradingPurposeQuestion
	{
		public static readonly TradingPurposeQuestion IntradayTrading = new TradingPurposeQuestion(Enums.TradingPurpose.IntradayTrading);
		public static readonly TradingPurposeQuestion ShortTermInvestments = new TradingPurposeQuestion(Enums.TradingPurpose.ShortTermInvestments);
		public static readonly TradingPurposeQuestion Speculation = new TradingPurposeQuestion(Enums.TradingPurpose.Speculation);
		public static readonly TradingPurposeQuestion HedgingOfExposure = new TradingPurposeQuestion(Enums.TradingPurpose.HedgingOfExposure);
		public static readonly TradingPurposeQuestion InvestmentPortfolioDiversification = new TradingPurposeQuestion(Enums.TradingPurpose.InvestmentPortfolioDiversification);
		public static readonly TradingPurposeQuestion BuyAndHoldInvestment = new TradingPurposeQuestion(Enums.TradingPurpose.BuyAndHoldInvestment);
		public static readonly TradingPurposeQuestion CapitalPreservation = new TradingPurposeQuestion(Enums.TradingPurpose.CapitalPreservation);

		/// <summary>
		/// Every field leaves isBlank false, so whichever purpose is chosen, the appropriateness
		/// test treats the question as answered and the scoring adds its score.
		/// </summary>
		private TradingPurposeQuestion(Enums.TradingPurpose value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
