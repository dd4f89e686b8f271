namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// How many trades the client makes.
	/// </summary>
	public interface IAmountOfTradesQuestion : IQuestionnaireEnum<Enums.AmountOfTrades>
	{
	}
}
