/*
 * Binds the trading-purpose domain enum, its wrapper interface and its protobuf message into the
 * shared questionnaire enum translator. It is exported as ITradingPurposeQuestionTranslator with
 * InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the trading purpose answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ITradingPurposeQuestionTranslator))]
	public class TradingPurposeQuestionTranslator : QuestionnaireEnumTranslator<Enums.TradingPurpose, ITradingPurposeQuestion, ProtoCIDPellaroKycTradingPurposeQuestion>, ITradingPurposeQuestionTranslator
	{
		/// <summary>
		/// Seven purposes follow the null missing-answer value, the longest answer list among these
		/// questionnaire translators.
		/// </summary>
		public TradingPurposeQuestionTranslator()
			: base(null, TradingPurposeQuestion.IntradayTrading, TradingPurposeQuestion.ShortTermInvestments, TradingPurposeQuestion.Speculation, TradingPurposeQuestion.HedgingOfExposure, TradingPurposeQuestion.InvestmentPortfolioDiversification, TradingPurposeQuestion.BuyAndHoldInvestment, TradingPurposeQuestion.CapitalPreservation)
		{
		}
	}
}
