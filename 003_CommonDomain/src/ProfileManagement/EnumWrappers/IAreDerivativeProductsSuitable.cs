namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// Whether the client considers derivative products suitable for them.
	/// </summary>
	public interface IAreDerivativeProductsSuitable : IQuestionnaireEnum<bool>
	{
	}
}
