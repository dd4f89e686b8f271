namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// How much the client expects to deposit.
	/// </summary>
	public interface IExpectedDepositQuestion : IQuestionnaireEnum<Enums.ExpectedDeposit>
	{
	}
}
