namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// Over which period the client's trades were made.
	/// </summary>
	public interface IPeriodOfExecutionQuestion : IQuestionnaireEnum<Enums.PeriodOfExecution>
	{
	}
}
