namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// How long the client holds an investment.
	/// </summary>
	public interface IHoldInvestmentQuestion : IQuestionnaireEnum<Enums.HoldInvestment>
	{
	}
}
