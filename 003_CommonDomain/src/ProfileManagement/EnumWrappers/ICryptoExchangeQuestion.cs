namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The answer (true or false) to the appropriateness question about crypto exchanges.
	/// </summary>
	public interface ICryptoExchangeQuestion : IQuestionnaireEnum<bool>
	{
	}
}
