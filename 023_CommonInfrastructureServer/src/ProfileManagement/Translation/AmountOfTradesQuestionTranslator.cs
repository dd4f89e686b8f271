/*
 * Registers a single instance that gives its base translator null for a missing answer, plus four
 * AmountOfTradesQuestion instances.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the amount of trades answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IAmountOfTradesQuestionTranslator))]
	public class AmountOfTradesQuestionTranslator : QuestionnaireEnumTranslator<Enums.AmountOfTrades, IAmountOfTradesQuestion, ProtoCIDPellaroKycAmountOfTradesQuestion>, IAmountOfTradesQuestionTranslator
	{
		/// <summary>
		/// Passes four prebuilt instances, ordered from more than forty times down to never,
		/// instead of a factory lambda.
		/// </summary>
		public AmountOfTradesQuestionTranslator()
			: base(null, AmountOfTradesQuestion.MoreThan40Times, AmountOfTradesQuestion.From20To30Times, AmountOfTradesQuestion.UpTo20Times, AmountOfTradesQuestion.Never)
		{
		}
	}
}
