/*
 * Supplies the light chart palette. Neutral colors are fixed values created once per instance.
 * Line, dot, bid/ask, volume and bar colors are read from the injected broker-specific
 * configuration on each access, so they follow whatever that object returns at that moment. Some
 * members are aliases: the sheet panel background is Background, and the distance-measure on tint
 * is ToolsPanelTint.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Colors;

namespace Mobile.ViewModels.Chart.Colors
{
    [Export(InstanceKind.Single, typeof(IChartLightThemeConfiguration))]
    public class ChartLightThemeConfiguration : IChartLightThemeConfiguration
    {
        private readonly IBrokerSpecificColorsConfiguration _brokerSpecificColors;

        public Color ToolsPanelBackground { get; } = Color.FromRgb(245);
        public Color SheetPanelBackground => Background;
        public Color SheetPanelDivider { get; } = Color.FromRgb(215, 215, 215);
        public Color ToolsPanelTint { get; } = Color.FromRgb(124);
        public Color Background { get; } = Color.FromRgb(255);
        public Color GridStroke { get; } = Color.FromRgb(235);
        public Color AxisSeparator { get; } = Color.FromRgb(117);
        public Color AxisLabelForeground { get; } = Color.FromRgb(0);
        public Color MenuLabelForeground { get; } = Color.FromRgb(0);

        /// <summary>
        /// Alpha 128 of 255 over black, about half opacity.
        /// </summary>
        public Color MenuLabelForeground_HalfTransparent { get; } =
            Color.FromArgb((byte)128, (byte)0, (byte)0, (byte)0);

        /// <summary>
        /// Alpha 222 of 255 over black, about 87 percent opacity.
        /// </summary>
        public Color MenuLabelForeground_QuarterTransparent { get; } =
            Color.FromArgb((byte)222, (byte)0, (byte)0, (byte)0);

        public Color PeriodSeparatorsStroke { get; } = Color.FromRgb(203);
        public Color PanelTitleForeground { get; } = Color.FromRgb(77);
        public Color DrawingAura { get; } = Color.FromArgb((byte) 211, (byte) 211, (byte) 211, (byte) 211);
        public Color CrosshairMeasureStroke { get; } = Color.FromRgb(234, 32, 70);
        public Color CrosshairMeasureTextForeground { get; } = Color.FromRgb(112);
        public Color CrosshairPrimeStroke { get; } = Color.FromRgb(70, 129, 212);
        public Color DistanceMeasureOffImageTint { get; } = Color.FromRgb(234, 32, 70);
        public Color AreaStrokeColor { get; } = Color.FromRgb(70, 174, 208);

        /// <summary>
        /// Both gradient ends share RGB 84, 180, 211; only alpha changes, from 100 at the start
        /// color to 5 at the stop color, so the fill fades out.
        /// </summary>
        public Color AreaGradientStartColor { get; } = Color.FromArgb(100, 84, 180, 211);

        public Color AreaGradientStopColor { get; } = Color.FromArgb(5, 84, 180, 211);

        public Color ConnectionStatusPanelBackgroundColor { get; } = Color.FromArgb(30, 0, 0, 0);

        public Color ConnectionStatusPanelTextColor { get; } = Color.FromRgb(137);

        public Color InvalidDataWarningTextColor { get; } = Color.FromHex(0x757575);
        /// <summary>
        /// Alpha 0x33, which is 51 of 255, over black.
        /// </summary>
        public Color HintTextColor { get; } = Color.FromArgb(0x33, 0x0, 0x0, 0x0);

        public ChartLightThemeConfiguration(IBrokerSpecificColorsConfiguration brokerSpecificColors)
        {
            _brokerSpecificColors = brokerSpecificColors;
        }

        /// <summary>
        /// Has no setter and is not assigned in this class, so it keeps Theme's default value.
        /// </summary>
        public Theme Theme { get; }
        /// <summary>
        /// Broker colors are forwarded on every read, not cached.
        /// </summary>
        public Color LineChartStroke => _brokerSpecificColors.LineChartStroke;
        public Color DotsChartStroke => _brokerSpecificColors.DotsChartStroke;

        /// <summary>
        /// Every tick style maps bid to NegativeAccent and ask to PositiveAccent.
        /// </summary>
        public Color TickT1DotsBidChartStroke => _brokerSpecificColors.NegativeAccent;

        public Color TickT1DotsAskChartStroke => _brokerSpecificColors.PositiveAccent;

        public Color TickT1CandlesAndBarsBidChartStroke => _brokerSpecificColors.NegativeAccent;

        public Color TickT1CandlesAndBarsAskChartStroke => _brokerSpecificColors.PositiveAccent;

        public Color TickT1LinesBidChartStroke => _brokerSpecificColors.NegativeAccent;

        public Color TickT1LinesAskChartStroke => _brokerSpecificColors.PositiveAccent;

        public Color TickT1AreaBidPathChartStroke => _brokerSpecificColors.NegativeAccent;

        public Color TickT1AreaAskPathChartStroke => _brokerSpecificColors.PositiveAccent;

        /// <summary>
        /// Gradient variants reuse the accents with alpha 127 at the start and 25 at the stop,
        /// roughly half and a tenth opacity.
        /// </summary>
        public Color TickT1BidAreaGradientStartColor => _brokerSpecificColors.NegativeAccent.WithAlpha(127);

        public Color TickT1BidAreaGradientStopColor => _brokerSpecificColors.NegativeAccent.WithAlpha(25);

        public Color TickT1AskAreaGradientStartColor => _brokerSpecificColors.PositiveAccent.WithAlpha(127);

        public Color TickT1AskAreaGradientStopColor => _brokerSpecificColors.PositiveAccent.WithAlpha(25);

        /// <summary>
        /// The light palette takes the broker's light-theme tick volume color.
        /// </summary>
        public Color TickVolume => _brokerSpecificColors.TickVolumeLightTheme;
        public Color UpBarFill => _brokerSpecificColors.UpBar;
        public Color DownBarFill => _brokerSpecificColors.DownBar;
        public Color DistanceMeasureOnImageTint => ToolsPanelTint;
    }
}
