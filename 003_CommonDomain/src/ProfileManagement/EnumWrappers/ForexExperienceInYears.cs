namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's years of forex trading experience.
	/// </summary>
	public class ForexExperienceInYears : QuestionnaireEnum<Enums.ForexExperienceInYears>, ElteFenExperienceInYears
	{
		public ForexExperienceInYears(Enums.ForexExperienceInYears value)
			: base(value)
		{
		}
	}
}
