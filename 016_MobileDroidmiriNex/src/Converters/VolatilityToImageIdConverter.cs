/*
 * Maps a volatility level to its icon drawable id. Null and 0 share the lowest icon and 1 to 3
 * each have their own, while any other value, negative or above 3, throws
 * ArgumentOutOfRangeException. The static Convert lets non-binding code use the same mapping.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using static Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Converters
{
    public class VolatilityToImageIdConverter : MvxValueConverter<int?, int?>
    {
        public static readonly VolatilityToImageIdConverter Instance = new VolatilityToImageIdConverter();

        protected override int? Convert(int? volatility, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(volatility);
        }

        public static int? Convert(int? volatility)
        {
            // A missing volatility is shown as level 0 instead of failing.
            if (volatility == null)
            {
                return Drawable.volatility_0;
            }

            switch (volatility)
            {
                case 0:
                    return Drawable.volatility_0;
                case 1:
                    return Drawable.volatility_1;
                case 2:
                    return Drawable.volatility_2;
                case 3:
                    return Drawable.volatility_3;
            }

            throw new ArgumentOutOfRangeException($"Cannot find icon for volatility {volatility}");
        }
    }
}
