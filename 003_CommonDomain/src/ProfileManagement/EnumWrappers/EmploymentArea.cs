namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's employment area answer; NotSpecified is the unset placeholder.
	/// </summary>
	public class EmploymentArea : QuestionnaireEnum<Enums.EmploymentArea>, IEmploymentArea
	{
		public static readonly EmploymentArea NotSpecified = new EmploymentArea(default(Enums.EmploymentArea), true);

		public EmploymentArea(Enums.EmploymentArea value)
			: base(value)
		{
		}

		private EmploymentArea(Enums.EmploymentArea value, bool isBlank)
			: base(value, isBlank)
		{
		}
	}
}
