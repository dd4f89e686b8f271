/*
 * Quote formatter for the quick trade mode. It splits the quote exactly as
 * QuoteToFormattedStringConverter does, but with larger sizes: 24 dip for the main part and 14 dip
 * for the trailing digits.
 */
using Android.Text.Style;
using Android.App;

namespace Mobile.Droid.miriNex.Converters
{
    public class QuickTradeModeQuoteToFormattedStringConverter : QuoteToFormattedStringConverter
    {
        public static readonly QuickTradeModeQuoteToFormattedStringConverter Instance = new QuickTradeModeQuoteToFormattedStringConverter();

        protected override AbsoluteSizeSpan MainSpan { get; } = new AbsoluteSizeSpan(24, true);

        protected override AbsoluteSizeSpan PipsSpan { get; } = new AbsoluteSizeSpan(14, true);

        /// <summary>
        /// Private, so Instance is the only object; the protected base constructor permits it.
        /// </summary>
        private QuickTradeModeQuoteToFormattedStringConverter() { }
    }
}
