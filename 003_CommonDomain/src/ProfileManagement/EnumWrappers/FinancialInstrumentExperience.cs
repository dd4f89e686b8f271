namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's answer on the financial instruments they have experience with.
	/// </summary>
	public class FinancialInstrumentExperience : QuestionnaireEnum<Enums.FinancialInstrumentExperience>, IFinancialInstrumentExperience
	{
		public FinancialInstrumentExperience(Enums.FinancialInstrumentExperience value)
			: base(value)
		{
		}
	}
}
