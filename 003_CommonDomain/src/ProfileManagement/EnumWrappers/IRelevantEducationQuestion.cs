namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// Whether the client's education is relevant to trading.
	/// </summary>
	public interface IRelevantEducationQuestion : IQuestionnaireEnum<Enums.RelevantEducation>
	{
	}
}
