namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's employment status, as answered in the profile.
	/// </summary>
	public interface IEmploymentStatus : IQuestionnaireEnum<Enums.EmploymentStatus>
	{
	}
}
