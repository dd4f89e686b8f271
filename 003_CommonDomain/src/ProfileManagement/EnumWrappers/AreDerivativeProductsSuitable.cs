/*
 * Wraps the yes-or-no answer in three fixed instances, including a blank one for an unset answer.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The derivative products suitability answer; NotSpecified is the unset placeholder.
	/// </summary>
	public sealed class AreDerivativeProductsSuitable : QuestionnaireEnum<bool>, IAreDerivativeProductsSuitable
	{
		/// <summary>
		/// default(bool) is false, so NotSpecified and No carry the same value and differ only by
		/// the blank flag.
		/// </summary>
		public static readonly AreDerivativeProductsSuitable NotSpecified = new AreDerivativeProductsSuitable(default(bool), true);
		public static readonly AreDerivativeProductsSuitable Yes = new AreDerivativeProductsSuitable(true);
		public static readonly AreDerivativeProductsSuitable No = new AreDerivativeProductsSuitable(false);

		private AreDerivativeProductsSuitable(bool value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
