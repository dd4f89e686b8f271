namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The answer (true or false) to the appropriateness question about leverage.
	/// </summary>
	public interface ILeverageQuestion : IQuestionnaireEnum<bool>
	{
	}
}
