/*
 * Offers the expected-deposit answers as four fixed instances, each wrapping one
 * Enums.ExpectedDeposit band; the private constructor allows no others.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The amount the client expects to deposit in the next 12 months.
	/// </summary>
	public sealed class ExpectedDepositQuestion : QuestionnaireEnum<Enums.ExpectedDeposit>, IExpectedDepositQuestion
	{
		/// <summary>
		/// Field names differ from the wrapped members: they drop the Euro suffix and use And where
		/// the members use To.
		/// </summary>
		public static readonly ExpectedDepositQuestion Less10000 = new ExpectedDepositQuestion(Enums.ExpectedDeposit.Less10000Euro);
		public static readonly ExpectedDepositQuestion Between10001And50000 = new ExpectedDepositQuestion(Enums.ExpectedDeposit.Between10001To50000Euro);
		public static readonly ExpectedDepositQuestion Between50001And100000 = new ExpectedDepositQuestion(Enums.ExpectedDeposit.Between50001To100000Euro);
		public static readonly ExpectedDepositQuestion More100001 = new ExpectedDepositQuestion(Enums.ExpectedDeposit.MoreThan100001Euro);

		/// <summary>
		/// isBlank stays false for every field, so each instance counts as an answer.
		/// </summary>
		private ExpectedDepositQuestion(Enums.ExpectedDeposit value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
