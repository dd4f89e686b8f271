/*
 * Colors text by trend direction: defaultBuyColor for Up, defaultSellColor for Down, and
 * indicatorWhileColor for Same.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex;
using Common.Domain.Symbols.Trend;

namespace Mobile.Droid.miriNex.Converters
{
    public class TrendDirectionToColorConverter : MvxValueConverter<TrendDirection, int>
    {
        public static readonly TrendDirectionToColorConverter Instance = new TrendDirectionToColorConverter();

        protected override int Convert(
            TrendDirection value,
            [NotNull] Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // Unlike the border and theme helpers, the value here is not nullable, and Same has
            // its own color instead of sharing Up's.
            switch (value)
            {
                case TrendDirection.Up:
                    return Resource.Color.defaultBuyColor;
                case TrendDirection.Down:
                    return Resource.Color.defaultSellColor;
                case TrendDirection.Same:
                    return Resource.Color.indicatorWhileColor;
                // Undefined enum values throw ArgumentOutOfRangeException with the value attached.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
