/*
 * Conversions between nullable quotes, decimals and doubles, and construction of Quote values from
 * a price plus DigitsInfo, given directly or taken from a symbol. The symbol and nullable
 * overloads all funnel into the decimal-and-DigitsInfo overload.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Extensions
{
    public static class QuoteExtensions
    {
        /// <summary>
        /// Requires a value: Nullable&lt;T&gt;.Value throws InvalidOperationException when the
        /// quote is null.
        /// </summary>
        public static decimal GetDecimalValue(this Quote? quote)
        {
            return quote.Value.Value;
        }

        public static double? ToNullableDouble(this Quote? quote)
        {
            return quote.HasValue ? (double) quote.GetDecimalValue() : default(double?);
        }

        public static double ToDoubleOrNaN(this Quote? quote)
        {
            return quote.HasValue ? (double) quote.GetDecimalValue() : double.NaN;
        }

        public static Quote ToQuote(this decimal value, DigitsInfo digitsInfo)
        {
            return new Quote(digitsInfo, value);
        }

        /// <summary>
        /// The double is cast to decimal first, and that cast throws OverflowException for NaN,
        /// infinities and values beyond the decimal range.
        /// </summary>
        public static Quote ToQuote(this double price, DigitsInfo digitsInfo)
        {
            return ((decimal) price).ToQuote(digitsInfo);
        }

        public static Quote? ToQuote(this decimal? value, DigitsInfo digitsInfo)
        {
            return value?.ToQuote(digitsInfo);
        }

        public static Quote ToQuote(this double price, ISymbol symbol)
        {
            return price.ToQuote(symbol.DigitsInfo);
        }

        public static Quote ToQuote(this decimal price, ISymbol symbol)
        {
            return price.ToQuote(symbol.DigitsInfo);
        }

        public static Quote? ToQuote(this decimal? price, ISymbol symbol)
        {
            return price?.ToQuote(symbol.DigitsInfo);
        }

        /// <summary>
        /// A null quote yields the fallback, which is a dash by default.
        /// </summary>
        public static string GetFormattedPriceOrDefault(this Quote? quote, string @default = "-")
        {
            return quote != null ? quote.Value.GetFormattedPrice() : @default;
        }
    }
}
