/*
 * Binding converter that picks the back-button drawable for a chart theme, exposed through the
 * shared Instance.
 */
using System;
using System.Globalization;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class ChartThemeToBackButtonResourceIdConverter : MvxValueConverter<Theme, int>
    {
        public static readonly ChartThemeToBackButtonResourceIdConverter Instance = new ChartThemeToBackButtonResourceIdConverter();

        protected override int Convert(Theme value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Theme.Dark gets the dark variant, and every other theme value, including any
            // added later, falls back to the regular button.
            return value == Theme.Dark
                ? Resource.Drawable.c_button_back_dark
                : Resource.Drawable.c_button_back;
        }
    }
}
