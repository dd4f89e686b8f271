namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// Why the client trades.
	/// </summary>
	public interface ITradingPurposeQuestion : IQuestionnaireEnum<Enums.TradingPurpose>
	{
	}
}
