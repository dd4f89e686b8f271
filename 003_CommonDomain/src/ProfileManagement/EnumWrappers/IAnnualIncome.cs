namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's annual income, as answered in the profile.
	/// </summary>
	public interface IAnnualIncome : IQuestionnaireEnum<Enums.AnnualIncome>
	{
	}
}
