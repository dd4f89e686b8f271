/*
 * Supplies the period-of-execution answers as four fixed, non-blank instances, each wrapping the
 * Enums.PeriodOfExecution member with the same name.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// Over what period the client executed trades.
	/// </summary>
	public sealed class PeriodOfExecutionQuestion : QuestionnaireEnum<Enums.PeriodOfExecution>, IPeriodOfExecutionQuestion
	{
		public static readonly PeriodOfExecutionQuestion Never = new PeriodOfExecutionQuestion(Enums.PeriodOfExecution.Never);
		public static readonly PeriodOfExecutionQuestion InTheLastYear = new PeriodOfExecutionQuestion(Enums.PeriodOfExecution.InTheLastYear);
		public static readonly PeriodOfExecutionQuestion InTheLast2Or3Years = new PeriodOfExecutionQuestion(Enums.PeriodOfExecution.InTheLast2Or3Years);
		/// <summary>
		/// Enums.PeriodOfExecution.NotSpecified gets no instance here, so an answer from this class
		/// never carries it.
		/// </summary>
		public static readonly PeriodOfExecutionQuestion MoreThan3YearsAgo = new PeriodOfExecutionQuestion(Enums.PeriodOfExecution.MoreThan3YearsAgo);

		/// <summary>
		/// Private, so no other instance can be created outside the class.
		/// </summary>
		private PeriodOfExecutionQuestion(Enums.PeriodOfExecution value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
