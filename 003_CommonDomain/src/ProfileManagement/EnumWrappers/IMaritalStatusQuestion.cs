namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's marital status.
	/// </summary>
	public interface IMaritalStatusQuestion : IQuestionnaireEnum<Enums.MaritalStatus>
	{
	}
}
