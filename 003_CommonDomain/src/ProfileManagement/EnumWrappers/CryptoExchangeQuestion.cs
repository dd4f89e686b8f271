namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The crypto exchange knowledge answer; NotSpecified is the unset placeholder.
	/// </summary>
	public sealed class CryptoExchangeQuestion : QuestionnaireEnum<bool>, ICryptoExchangeQuestion
	{
		public static readonly CryptoExchangeQuestion NotSpecified = new CryptoExchangeQuestion(default(bool), true);
		public static readonly CryptoExchangeQuestion Yes = new CryptoExchangeQuestion(true);
		public static readonly CryptoExchangeQuestion No = new CryptoExchangeQuestion(false);

		private CryptoExchangeQuestion(bool value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
