namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's experience with crypto currencies.
	/// </summary>
	public interface ICryptoExperience : IQuestionnaireEnum<Enums.CryptoExperience>
	{
	}
}
