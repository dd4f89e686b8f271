/*
 * Maps each chart option to the localized label shown for it in the options sheet, and rejects any
 * value it has no label for.
 */
using System;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Extensions
{
    public static class ChartOptionExtensions
    {
        /// <summary>
        /// Ten options have labels here. Several use general strings rather than chart-specific
        /// ones: the full-screen dark theme option shows the plain dark theme text, and positions
        /// and orders use the app-wide labels.
        /// </summary>
        public static string ToDisplayName(this ChartOption chartOption)
        {
            switch (chartOption)
            {
                case ChartOption.Ask:
                    return MobileStrings.Chart_AskPriceLine;
                case ChartOption.Bid:
                    return MobileStrings.Chart_BidPriceLine;
                case ChartOption.Grid:
                    return MobileStrings.Chart_Grid;
                case ChartOption.PeriodSeparators:
                    return MobileStrings.Chart_PeriodSeparators;
                case ChartOption.TickVolume:
                    return MobileStrings.Chart_TickVolume;
                case ChartOption.IndicatorTitles:
                    return MobileStrings.IndicatorTitles;
                case ChartOption.DarkThemeForFullScreenChart:
                    return MobileStrings.DarkTheme;
                case ChartOption.Targets:
                    return MobileStrings.Chart_Targets;
                case ChartOption.Positions:
                    return MobileStrings.Positions;
                case ChartOption.Orders:
                    return MobileStrings.Orders;

                // Any other value, such as an enum member without a case here or an integer cast
                // to ChartOption, throws instead of returning a label.
                default:
                    throw new ArgumentOutOfRangeException(nameof(chartOption), chartOption, null);
            }
        }
    }
}
