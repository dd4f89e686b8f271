namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's crypto currency experience answer.
	/// </summary>
	public class CryptoExperience : QuestionnaireEnum<Enums.CryptoExperience>, ICryptoExperience
	{
		public CryptoExperience(Enums.CryptoExperience value)
			: base(value)
		{
		}
	}
}
