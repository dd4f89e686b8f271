namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's answer on the number of forex trades in the last 12 months.
	/// </summary>
	public class AmountOfForexTradesLast12Months : QuestionnaireEnum<Enums.AmountOfForexTradesLast12Months>, IAmountOfForexTradesLast12Months
	{
		public AmountOfForexTradesLast12Months(Enums.AmountOfForexTradesLast12Months value)
			: base(value)
		{
		}
	}
}
