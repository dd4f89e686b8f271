namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The answer to the appropriateness question about crypto units.
	/// </summary>
	public interface ICryptoUnitQuestion : IQuestionnaireEnum<Enums.CryptoUnitQuestion>
	{
	}
}
