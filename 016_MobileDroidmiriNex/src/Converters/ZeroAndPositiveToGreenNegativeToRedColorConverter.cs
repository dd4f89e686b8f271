/*
 * Colors a signed amount by returning a color resource id, not a color value: zero and positive
 * amounts get buttonGreen, and negative ones get buttonRed. The parameter and culture are ignored.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using static Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Converters
{
    public class ZeroAndPositiveToGreenNegativeToRedColorConverter : MvxValueConverter<decimal, int>
    {
        protected override int Convert(decimal value, Type targetType, object __, CultureInfo ___)
        {
            return value >= 0
                ? Color.buttonGreen
                : Color.buttonRed;
        }

        public static readonly ZeroAndPositiveToGreenNegativeToRedColorConverter Instance = new ZeroAndPositiveToGreenNegativeToRedColorConverter();
    }
}
