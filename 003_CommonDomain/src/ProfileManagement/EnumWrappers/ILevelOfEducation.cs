namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's level of education, as answered in the profile.
	/// </summary>
	public interface ILevelOfEducation : IQuestionnaireEnum<Enums.LevelOfEducation>
	{
	}
}
