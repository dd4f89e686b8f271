namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's financial commitments.
	/// </summary>
	public interface IFinancialCommitmentsQuestion : IQuestionnaireEnum<Enums.FinancialCommitments>
	{
	}
}
