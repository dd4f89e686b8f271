namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's crypto unit knowledge answer.
	/// </summary>
	public class CryptoUnitQuestion : QuestionnaireEnum<Enums.CryptoUnitQuestion>, ICryptoUnitQuestion
	{
		public CryptoUnitQuestion(Enums.CryptoUnitQuestion value)
			: base(value)
		{
		}
	}
}
