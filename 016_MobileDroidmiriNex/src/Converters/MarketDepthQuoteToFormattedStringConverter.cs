/*
 * Quote formatter for market depth that inherits all formatting and overrides only the spannable
 * used when there is no value to convert, setting it to an empty one.
 */
using Android.Text;

namespace Mobile.Droid.miriNex.Converters
{
    public class MarketDepthQuoteToFormattedStringConverter : QuoteToFormattedStringConverter
    {
        public static MarketDepthQuoteToFormattedStringConverter Instance { get; } = new MarketDepthQuoteToFormattedStringConverter();

        protected override SpannableString NoValueToConvertSpannableString { get; } = new SpannableString("");

        /// <summary>
        /// Protected rather than private, so this converter can itself be subclassed.
        /// </summary>
        protected MarketDepthQuoteToFormattedStringConverter()
        {
        }
    }
}
