namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// How many years of forex trading experience the client has.
	/// </summary>
	public interface ElteFenExperienceInYears : IQuestionnaireEnum<Enums.ForexExperienceInYears>
	{
	}
}
