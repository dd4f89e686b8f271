/*
 * Binds the expected-deposit domain enum, its wrapper interface and its protobuf message into the
 * shared questionnaire enum translator. It is exported to the container as
 * IExpectedDepositQuestionTranslator with InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the expected deposit answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IExpectedDepositQuestionTranslator))]
	public class ExpectedDepositQuestionTranslator : QuestionnaireEnumTranslator<Enums.ExpectedDeposit, IExpectedDepositQuestion, ProtoCIDPellaroKycExpectedDepositQuestion>, IExpectedDepositQuestionTranslator
	{
		/// <summary>
		/// Parameterless, so the container can build it without arguments; the four deposit
		/// wrappers follow the missing-answer value.
		/// </summary>
		public ExpectedDepositQuestionTranslator()
			: base(null, ExpectedDepositQuestion.Less10000, ExpectedDepositQuestion.Between10001And50000, ExpectedDepositQuestion.Between50001And100000, ExpectedDepositQuestion.More100001)
		{
		}
	}
}
