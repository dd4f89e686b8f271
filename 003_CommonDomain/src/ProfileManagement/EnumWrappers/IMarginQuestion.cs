namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The answer to the appropriateness question about margin.
	/// </summary>
	public interface IMarginQuestion : IQuestionnaireEnum<Enums.MarginQuestion>
	{
	}
}
