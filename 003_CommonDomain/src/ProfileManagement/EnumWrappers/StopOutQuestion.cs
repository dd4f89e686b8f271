namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The stop out knowledge answer; NotSpecified is the unset placeholder.
	/// </summary>
	public sealed class StopOutQuestion : QuestionnaireEnum<bool>, IStopOutQuestion
	{
		public static readonly StopOutQuestion NotSpecified = new StopOutQuestion(default(bool), true);
		public static readonly StopOutQuestion Yes = new StopOutQuestion(true);
		public static readonly StopOutQuestion No = new StopOutQuestion(false);

		private StopOutQuestion(bool value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
