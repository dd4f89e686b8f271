/*
 * Supplies a second fixed palette for the same colors configuration interface, with the same
 * property set as the default configuration and every value set once per instance.
 */
using Core.Framework.Extension.System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Colors
{
    [UsedImplicitly]
    public class ElronexColorsConfiguration : IBrokerSpecificColorsConfiguration
    {
        /// <summary>
        /// The dark-theme tick-volume color matches the default configuration; every other value
        /// here differs from it.
        /// </summary>
        public Color TickVolumeDarkTheme { get; } = Color.FromRgb(28, 79, 96);

        public Color TickVolumeLightTheme { get; } = Color.FromRgb(179, 226, 232);

        public Color UpBar { get; } = Color.FromRgb(0, 174, 197);

        public Color DownBar { get; } = Color.FromRgb(206, 0, 55);

        public Color DotsChartStroke { get; } = Color.FromRgb(206, 0, 55);

        public Color LineChartStroke { get; } = Color.FromRgb(0, 174, 197);

        public Color MainColor { get; } = Color.FromHex(0x165d73);

        public Color PositiveAccent { get; } = Color.FromHex(0x00aec5);

        public Color NegativeAccent { get; } = Color.FromHex(0xfd2b51);

        public Color TextAccent { get; } = Color.FromHex(0x165d73);
    }
}
