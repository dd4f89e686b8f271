namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The client's employment status answer; NotSpecified is the unset placeholder.
	/// </summary>
	public class EmploymentStatus : QuestionnaireEnum<Enums.EmploymentStatus>, IEmploymentStatus
	{
		public static readonly EmploymentStatus NotSpecified = new EmploymentStatus(default(Enums.EmploymentStatus), true);

		public EmploymentStatus(Enums.EmploymentStatus value)
			: base(value)
		{
		}

		private EmploymentStatus(Enums.EmploymentStatus value, bool isBlank)
			: base(value, isBlank)
		{
		}
	}
}
