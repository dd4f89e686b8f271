/*
 * Colors a nullable number by sign: positive gives defaultBuyColor, negative gives
 * defaultSellColor, and zero or null gives a fallback color.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using Mobile.Droid.miriNex;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class ValueSignToColorConverter : MvxValueConverter<decimal?, int?>
    {
        public static readonly ValueSignToColorConverter Instance = new ValueSignToColorConverter();

        protected override int? Convert(
            decimal? value,
            [NotNull] Type targetType,
            [CanBeNull] object parameter,
            CultureInfo culture)
        {
            int defaultColor = Resource.Color.defaultTextColor;
            // A binding parameter replaces the fallback defaultTextColor; it must be a boxed int,
            // or the cast throws.
            if (parameter != null)
            {
                defaultColor = (int)parameter;
            }

            // Lifted comparisons are false for null, so null, like 0, skips both branches and
            // returns the fallback; for -3.5 the sell color is returned.
            if (value > 0)
            {
                return Resource.Color.defaultBuyColor;
            }

            if (value < 0)
            {
                return Resource.Color.defaultSellColor;
            }

            return defaultColor;
        }
    }
}
