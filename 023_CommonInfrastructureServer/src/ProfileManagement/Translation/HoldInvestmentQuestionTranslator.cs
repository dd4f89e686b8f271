/*
 * Binds the hold-investment domain enum, its wrapper interface and its protobuf message into the
 * shared questionnaire enum translator. It is exported as IHoldInvestmentQuestionTranslator with
 * InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the hold investment answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IHoldInvestmentQuestionTranslator))]
	public class HoldInvestmentQuestionTranslator : QuestionnaireEnumTranslator<Enums.HoldInvestment, IHoldInvestmentQuestion, ProtoCIDPellaroKycHoldInvestmentQuestion>, IHoldInvestmentQuestionTranslator
	{
		/// <summary>
		/// Six holding periods follow the missing-answer value, from ForDayTrading through
		/// MoreThan10Years. This argument list is the only place in this translator that names
		/// them.
		/// </summary>
		public HoldInvestmentQuestionTranslator()
			: base(null, HoldInvestmentQuestion.ForDayTrading, HoldInvestmentQuestion.LessThanAYear, HoldInvestmentQuestion.Between1To3Years, HoldInvestmentQuestion.Between3To5Years, HoldInvestmentQuestion.Between5To10Years, HoldInvestmentQuestion.MoreThan10Years)
		{
		}
	}
}
