/*
 * Turns a trend direction into an arrow character for display: an up triangle for Up, a down
 * triangle for Down, and nothing for Same.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;
using Common.Domain.Symbols.Trend;

namespace Mobile.Droid.miriNex.Converters
{
    public class TrendDirectionToSymbolConverter : MvxValueConverter<TrendDirection, string>
    {
        public static readonly TrendDirectionToSymbolConverter Instance = new TrendDirectionToSymbolConverter();

        protected override string Convert(
            TrendDirection value,
            [NotNull] Type targetType,
            object parameter,
            CultureInfo culture) => Convert(value);

        /// <summary>
        /// Public instance method, so direct callers go through Instance; the binding override
        /// forwards here.
        /// </summary>
        public string Convert(TrendDirection value)
        {
            switch (value)
            {
                case TrendDirection.Up:
                    return "▲";
                case TrendDirection.Down:
                    return "▼";
                case TrendDirection.Same:
                    // Same yields an empty string, not null, so bound text views show nothing.
                    return string.Empty;
                // Undefined values throw.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
