namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's area of employment, as answered in the profile.
	/// </summary>
	public interface IEmploymentArea : IQuestionnaireEnum<Enums.EmploymentArea>
	{
	}
}
