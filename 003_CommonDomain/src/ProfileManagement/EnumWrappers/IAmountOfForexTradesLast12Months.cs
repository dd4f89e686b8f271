namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// How many forex trades the client made in the last 12 months.
	/// </summary>
	public interface IAmountOfForexTradesLast12Months : IQuestionnaireEnum<Enums.AmountOfForexTradesLast12Months>
	{
	}
}
