/*
 * Binds a trade side to its color by delegating to the ToColor extension. The binding override and
 * the public static Convert return the same result, so non-binding code gets identical colors.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;
using Common.Domain;

namespace Mobile.Droid.miriNex.Converters
{
    public class TradeSideToColorConverter : MvxValueConverter<TradeSide, Color>
    {
        public static readonly TradeSideToColorConverter Instance = new TradeSideToColorConverter();

        protected override Color Convert(TradeSide value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value);
        }

        public static Color Convert(TradeSide value)
        {
            return value.ToColor();
        }
    }
}
