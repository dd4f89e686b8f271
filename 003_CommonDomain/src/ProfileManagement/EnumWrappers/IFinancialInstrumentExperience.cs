namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's experience with financial instruments.
	/// </summary>
	public interface IFinancialInstrumentExperience : IQuestionnaireEnum<Enums.FinancialInstrumentExperience>
	{
	}
}
