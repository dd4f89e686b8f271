/*
 * Picks a color resource id for an equity amount: dark when unknown, green for zero or positive,
 * red for negative. It returns the resource id, not a resolved color.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class EquityToColorConverter : MvxValueConverter<decimal?, int>
    {
        public static readonly EquityToColorConverter Instance = new EquityToColorConverter();

        protected override int Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return Resource.Color.c_dark;
            }
            
            // Example: 0m gives green, -0.01m gives red.
            if (value >= 0)
            {
                return Resource.Color.c_green;
            }

            return Resource.Color.c_red;
        }
    }
}
