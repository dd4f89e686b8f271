/*
 * Maps chart plot types to localized display names and splits them into close-only types and the
 * rest; both switches throw for any plot type they do not list, so a new type has to be added to
 * each.
 */
using System;
using Mobile.Domain.Chart;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Extensions
{
    public static class ChartPlotTypeExtensions
    {
        public static string ToDisplayName(this ChartPlotType chartPlotType)
        {
            switch (chartPlotType)
            {
                case ChartPlotType.Bars:
                    return MobileStrings.Chart_BarChart;
                case ChartPlotType.CandleSticks:
                    return MobileStrings.Chart_Candlesticks;
                case ChartPlotType.Line:
                    return MobileStrings.Chart_LineChart;
                case ChartPlotType.Dots:
                    return MobileStrings.Chart_DotsChart;
                case ChartPlotType.Area:
                    return MobileStrings.Chart_Area;
                default:
                    // The exception carries the parameter name and the value that has no case,
                    // with no message.
                    throw new ArgumentOutOfRangeException(nameof(chartPlotType), chartPlotType, null);
            }
        }

        /// <summary>
        /// Dots, Line and Area count as close-only, while Bars and CandleSticks do not; there is no
        /// default answer for other values.
        /// </summary>
        public static bool IsCloseOnlyType(this ChartPlotType chartPlotType)
        {
            switch (chartPlotType)
            {
                case ChartPlotType.CandleSticks:
                case ChartPlotType.Bars:
                    return false;
                case ChartPlotType.Dots:
                case ChartPlotType.Line:
                case ChartPlotType.Area:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(chartPlotType), chartPlotType, null);
            }
        }
    }
}
