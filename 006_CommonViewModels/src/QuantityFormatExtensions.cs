/*
 * Formats lot or stake quantities as a two-decimal number followed by a localized unit word, using
 * stakes for fake spread betting and lots otherwise.
 */
using System.Globalization;
using Mobile.LocalizedStrings;

namespace Common.ViewModels
{
    public static class QuantityFormatExtensions
    {
        public static string QuantityToStringWithPostfix(this decimal? quantity, bool isFakeSpreadBetting = false)
        {
            // A missing quantity yields an empty string rather than a placeholder.
            if (!quantity.HasValue)
            {
                return string.Empty;
            }

            return quantity.Value.QuantityToStringWithPostfix(isFakeSpreadBetting);
        }

        public static string QuantityToStringWithPostfix(this decimal quantity, bool isFakeSpreadBetting = false)
        {
            return quantity.QuantityToStringWithPostfix(
                isFakeSpreadBetting ? MobileStrings.Stakes : MobileStrings.LotsAsObjective);
        }

        private static string QuantityToStringWithPostfix(this decimal quantity, string postfix)
        {
            // Uses the current UI culture, so number grouping and the decimal mark follow the
            // user's language.
            return string.Format(CultureInfo.CurrentUICulture, "{0:n2} {1}", quantity, postfix);
        }
    }
}
