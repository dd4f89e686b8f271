/*
 * Supplies the broker-dependent accents and chart colors that the theme configurations read, such
 * as the bid/ask accents and bar fills.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Colors
{
    public interface IBrokerSpecificColorsConfiguration
    {
        Color PositiveAccent { get; }
        Color TickVolumeLightTheme { get; }
        Color UpBar { get; }
        Color DownBar { get; }
        Color DotsChartStroke { get; }
        Color LineChartStroke { get; }
        Color PositiveBadge { get; }
        Color NegativeAccent { get; }
    }
}
