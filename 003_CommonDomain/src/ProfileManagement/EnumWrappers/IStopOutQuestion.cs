namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The answer (true or false) to the appropriateness question about stop out.
	/// </summary>
	public interface IStopOutQuestion : IQuestionnaireEnum<bool>
	{
	}
}
