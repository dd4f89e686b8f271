namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The margin knowledge answer, in euro amounts from the smallest (Value1) up; NotSpecified is the unset placeholder.
	/// </summary>
	public sealed class MarginQuestion : QuestionnaireEnum<Enums.MarginQuestion>, IMarginQuestion
	{
		public static readonly MarginQuestion NotSpecified = new MarginQuestion(default(Enums.MarginQuestion), true);
		public static readonly MarginQuestion Eur1000 = new MarginQuestion(Enums.MarginQuestion.Value1);
		public static readonly MarginQuestion Eur10000 = new MarginQuestion(Enums.MarginQuestion.Value2);
		public static readonly MarginQuestion Eur20000 = new MarginQuestion(Enums.MarginQuestion.Value3);
		public static readonly MarginQuestion Eur5000000 = new MarginQuestion(Enums.MarginQuestion.Value4);

		private MarginQuestion(Enums.MarginQuestion value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
