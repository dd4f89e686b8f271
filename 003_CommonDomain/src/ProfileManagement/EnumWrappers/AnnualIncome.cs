namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's annual income answer.
	/// </summary>
	public class AnnualIncome : QuestionnaireEnum<Enums.AnnualIncome>, IAnnualIncome
	{
		public AnnualIncome(Enums.AnnualIncome value)
			: base(value)
		{
		}
	}
}
