/*
 * Converts a protection color to an Android color by delegating to the ProtectionColor ToColor
 * extension, so the mapping itself lives in that extension and not in this converter.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Trades;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class ProtectionColorToColorConverter : MvxValueConverter<ProtectionColor, Color>
    {
        public static readonly ProtectionColorToColorConverter Instance = new ProtectionColorToColorConverter();

        protected override Color Convert(ProtectionColor protectionColor, Type targetType, object parameter, CultureInfo culture)
        {
            return protectionColor.ToColor();
        }
    }
}
