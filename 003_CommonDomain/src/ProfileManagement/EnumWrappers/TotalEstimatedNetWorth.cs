namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's total estimated net worth answer.
	/// </summary>
	public class TotalEstimatedNetWorth : QuestionnaireEnum<Enums.TotalEstimatedNetWorth>, ITotalEstimatedNetWorth
	{
		public TotalEstimatedNetWorth(Enums.TotalEstimatedNetWorth value)
			: base(value)
		{
		}
	}
}
