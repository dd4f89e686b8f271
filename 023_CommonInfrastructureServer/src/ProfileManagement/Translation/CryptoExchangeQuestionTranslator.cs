/*
 * Has the same shape as the other common answer translators: one exported instance hands its base
 * the NotSpecified, Yes and No CryptoExchangeQuestion values.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the crypto exchange answer.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ICryptoExchangeQuestionTranslator))]
	public class CryptoExchangeQuestionTranslator : CommonAnswersQuestionTranslator<ICryptoExchangeQuestion>, ICryptoExchangeQuestionTranslator
	{
		public CryptoExchangeQuestionTranslator()
			: base(CryptoExchangeQuestion.NotSpecified, CryptoExchangeQuestion.Yes, CryptoExchangeQuestion.No)
		{
		}
	}
}
