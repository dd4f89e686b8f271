namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// How much of the investment the client can risk losing.
	/// </summary>
	public interface IRiskLosingQuestion : IQuestionnaireEnum<Enums.RiskLosing>
	{
	}
}
