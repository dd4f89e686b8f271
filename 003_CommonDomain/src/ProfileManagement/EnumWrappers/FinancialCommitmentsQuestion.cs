/*
 * Exposes the five financial-commitment answers as fixed instances, each wrapping the
 * Enums.FinancialCommitments member of the same name; the private constructor means no other
 * instance can be built outside the class.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's regular financial commitments.
	/// </summary>
	public sealed class FinancialCommitmentsQuestion : QuestionnaireEnum<Enums.FinancialCommitments>, IFinancialCommitmentsQuestion
	{
		public static readonly FinancialCommitmentsQuestion Rent = new FinancialCommitmentsQuestion(Enums.FinancialCommitments.Rent);
		public static readonly FinancialCommitmentsQuestion Loan = new FinancialCommitmentsQuestion(Enums.FinancialCommitments.Loan);
		public static readonly FinancialCommitmentsQuestion MortgagePayments = new FinancialCommitmentsQuestion(Enums.FinancialCommitments.MortgagePayments);
		public static readonly FinancialCommitmentsQuestion Other = new FinancialCommitmentsQuestion(Enums.FinancialCommitments.Other);
		/// <summary>
		/// An ordinary, non-blank answer like the rest: choosing no commitments still counts as
		/// answered.
		/// </summary>
		public static readonly FinancialCommitmentsQuestion NoRegularFinancialCommitments = new FinancialCommitmentsQuestion(Enums.FinancialCommitments.NoRegularFinancialCommitments);

		/// <summary>
		/// isBlank stays false for every field.
		/// </summary>
		private FinancialCommitmentsQuestion(Enums.FinancialCommitments value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
