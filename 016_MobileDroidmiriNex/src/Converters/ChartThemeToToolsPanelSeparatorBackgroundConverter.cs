/*
 * Binding converter that picks the tools-panel separator drawable for a chart theme, exposed
 * through the shared Instance.
 */
using System;
using System.Globalization;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class ChartThemeToToolsPanelSeparatorBackgroundConverter : MvxValueConverter<Theme, int>
    {
        public static readonly ChartThemeToToolsPanelSeparatorBackgroundConverter Instance = new ChartThemeToToolsPanelSeparatorBackgroundConverter();

        protected override int Convert(Theme value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Theme.Dark selects the dark separator, and every other theme value gets the
            // light one, so a new theme shows the light separator by default.
            return value == Theme.Dark
                ? Resource.Drawable.tools_panel_separator_dark
                : Resource.Drawable.tools_panel_separator_light;
        }
    }
}
