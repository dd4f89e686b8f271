/*
 * Binds the financial-commitments domain enum, its wrapper interface and its protobuf message into
 * the shared questionnaire enum translator. It is exported as
 * IFinancialCommitmentsQuestionTranslator with InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the financial commitments answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IFinancialCommitmentsQuestionTranslator))]
	public class FinancialCommitmentsQuestionTranslator : QuestionnaireEnumTranslator<Enums.FinancialCommitments, IFinancialCommitmentsQuestion, ProtoCIDPellaroKycFinancialCommitmentsQuestion>, IFinancialCommitmentsQuestionTranslator
	{
		/// <summary>
		/// Five answers follow the missing-answer value, NoRegularFinancialCommitments among them,
		/// so an explicit answer of no commitments stays distinct from a missing answer.
		/// </summary>
		public FinancialCommitmentsQuestionTranslator()
			: base(null, FinancialCommitmentsQuestion.Rent, FinancialCommitmentsQuestion.Loan, FinancialCommitmentsQuestion.MortgagePayments, FinancialCommitmentsQuestion.Other, FinancialCommitmentsQuestion.NoRegularFinancialCommitments)
		{
		}
	}
}
