namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's estimated net worth, as answered in the profile.
	/// </summary>
	public interface ITotalEstimatedNetWorth : IQuestionnaireEnum<Enums.TotalEstimatedNetWorth>
	{
	}
}
