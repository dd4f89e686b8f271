/*
 * Formatting helpers: a nullable amount becomes a signed money string, or the no-quotes text when
 * null, and spaces can be swapped for non-breaking ones.
 */
namespace Common.ViewModels.Extensions
{
	using System.Diagnostics.CodeAnalysis;

	using Common.ViewModels.Formatting;

	using Mobile.LocalizedStrings;

	public static class MoneyFormattingExtensions
	{
		public static string ToMoneyFormatWithPrefix(this decimal? value, IMoneyFormatter moneyFormatter, string currency)
		{
			return value.HasValue ? moneyFormatter.FormatWithPrefixAsSign(value.Value, currency) : MobileStrings.NoQuotes;
		}

		[return: NotNullIfNotNull("string")]
		public static string? UseNonBreakingSpace(this string? @string) => @string?.Replace(" ", "\u00A0");
	}
}
