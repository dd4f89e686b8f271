/*
 * Renders a quote as a spannable string with two text sizes: the leading part in MainSpan and the
 * last PointDigits characters in PipsSpan. With no quote it returns a shared "-" string.
 * Subclasses change only the span sizes.
 */
using System;
using System.Globalization;
using Android.Text;
using Android.Text.Style;
using Common.Domain.Symbols.Quotes;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class QuoteToFormattedStringConverter : MvxValueConverter<Quote?, ISpannable>
    {
        public static readonly QuoteToFormattedStringConverter Instance = new QuoteToFormattedStringConverter();

        /// <summary>
        /// AbsoluteSizeSpan with dip set to true, so 16 and 12 are density-independent pixels.
        /// </summary>
        protected virtual AbsoluteSizeSpan MainSpan { get; } = new AbsoluteSizeSpan(16, true);

        protected virtual AbsoluteSizeSpan PipsSpan { get; } = new AbsoluteSizeSpan(12, true);

        protected virtual SpannableString NoValueToConvertSpannableString { get; } = new SpannableString("-");

        protected QuoteToFormattedStringConverter() 
        { 
        }

        protected override ISpannable Convert(
            [CanBeNull] Quote? value,
            [NotNull] Type targetType,
            [CanBeNull] object parameter,
            [NotNull] CultureInfo culture) => Convert(value);

        public ISpannable Convert([CanBeNull] Quote? value)
        {
            if (!value.HasValue)
            {
                // Returns the same shared instance on every call rather than a new string.
                return NoValueToConvertSpannableString;
            }

            Quote quote = value.Value;
            string quoteString = quote.ToString();

            var result = new SpannableString(quoteString);

            // Example: for a seven-character quote text with PointDigits 2, mainPartEnd is 5, so
            // characters 0–4 get MainSpan and characters 5–6 get PipsSpan. PointDigits must not
            // exceed the text length.
            int mainPartEnd = quoteString.Length - quote.DigitsInfo.PointDigits;
            result.SetSpan(MainSpan, 0, mainPartEnd, SpanTypes.ExclusiveExclusive);
            result.SetSpan(PipsSpan, mainPartEnd, quoteString.Length, SpanTypes.ExclusiveExclusive);

            return result;
        }
    }
}
