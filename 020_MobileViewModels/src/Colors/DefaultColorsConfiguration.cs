/*
 * Supplies one fixed set of chart and accent colors through getter-only properties, each set once
 * per instance from RGB components or a packed hex value.
 */
using Core.Framework.Extension.System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Colors
{
    [UsedImplicitly]
    public class DefaultColorsConfiguration : IBrokerSpecificColorsConfiguration
    {
        /// <summary>
        /// Only the tick-volume color has separate light and dark theme values; the bar, stroke and
        /// accent colors have one value each.
        /// </summary>
        public Color TickVolumeLightTheme { get; } = Color.FromRgb(187, 225, 239);

        public Color UpBar { get; } = Color.FromRgb(0, 147, 68);

        public Color DownBar { get; } = Color.FromRgb(240, 88, 36);

        public Color DotsChartStroke { get; } = Color.FromRgb(240, 88, 36);

        public Color LineChartStroke { get; } = Color.FromRgb(0, 147, 68);

        public Color TickVolumeDarkTheme { get; } = Color.FromRgb(28, 79, 96);

        public Color MainColor { get; } = Color.FromHex(0x1b5180);

        public Color PositiveAccent { get; } = Color.FromHex(0x009345);

        public Color NegativeAccent { get; } = Color.FromHex(0xf05824);

        public Color TextAccent { get; } = Color.FromHex(0x1b519e);
    }
}
