/*
 * Binds the period-of-execution domain enum, its wrapper interface and its protobuf message into
 * the shared questionnaire enum translator. It is exported as IPeriodOfExecutionQuestionTranslator
 * with InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the period of execution answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IPeriodOfExecutionQuestionTranslator))]
	public class PeriodOfExecutionQuestionTranslator : QuestionnaireEnumTranslator<Enums.PeriodOfExecution, IPeriodOfExecutionQuestion, ProtoCIDPellaroKycPeriodOfExecutionQuestion>, IPeriodOfExecutionQuestionTranslator
	{
		/// <summary>
		/// Never is a real answer, separate from the null that stands for no answer. Three time
		/// ranges follow it.
		/// </summary>
		public PeriodOfExecutionQuestionTranslator()
			: base(null, PeriodOfExecutionQuestion.Never, PeriodOfExecutionQuestion.InTheLastYear, PeriodOfExecutionQuestion.InTheLast2Or3Years, PeriodOfExecutionQuestion.MoreThan3YearsAgo)
		{
		}
	}
}
