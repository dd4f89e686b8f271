/*
 * Scales a 0–100 percentage to a 0–255 alpha value.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class PercentToColorAlphaConverter : MvxValueConverter<int, int>
    {
        public static readonly PercentToColorAlphaConverter Instance = new PercentToColorAlphaConverter();

        private PercentToColorAlphaConverter()
        {
        }

        protected override int Convert(int percent, Type targetType, object parameter, CultureInfo culture)
        {
            // 0 x FF / 100 = 0
            // 100 x FF / 100 = 255
            return percent * 0xFF / 100;
        }
    }
}
