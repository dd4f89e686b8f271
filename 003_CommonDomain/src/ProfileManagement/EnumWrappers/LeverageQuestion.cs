namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The leverage knowledge answer; NotSpecified is the unset placeholder.
	/// </summary>
	public sealed class LeverageQuestion : QuestionnaireEnum<bool>, ILeverageQuestion
	{
		public static readonly LeverageQuestion NotSpecified = new LeverageQuestion(default(bool), true);
		public static readonly LeverageQuestion Yes = new LeverageQuestion(true);
		public static readonly LeverageQuestion No = new LeverageQuestion(false);

		private LeverageQuestion(bool value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
