/*
 * Supplies the dark-theme chart palette. Fixed colors are auto-property initializers, created once
 * per instance. Broker-dependent colors are expression-bodied getters that read the injected
 * broker configuration on every access, so they always show its current values. Several properties
 * are aliases of other members, so changing the source member changes them too.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Colors;

namespace Mobile.ViewModels.Chart.Colors
{
    [Export(InstanceKind.PerDependency, typeof (IChartDarkThemeConfiguration))]
    public class ChartDarkThemeConfiguration : IChartDarkThemeConfiguration
    {
        public ChartDarkThemeConfiguration(IBrokerSpecificColorsConfiguration brokerSpecificColors)
        {
            _brokerSpecificColors = brokerSpecificColors;
        }

        /// <summary>
        /// Shares the tools panel background, so the sheet panel and tools panel always use the
        /// same color.
        /// </summary>
        public Color SheetPanelBackground => ToolsPanelBackground;
        public Color ToolsPanelBackground { get; } = Color.FromRgb(0x29);
        /// <summary>
        /// Read through on every get, unlike the fixed initializer colors around it.
        /// </summary>
        public Color TickVolume { get => _brokerSpecificColors.TickVolumeDarkTheme; }
        public Color UpBarFill { get => _brokerSpecificColors.UpBar; }
        public Color DownBarFill { get => _brokerSpecificColors.DownBar; }
        public Color SheetPanelDivider { get; } = Color.FromRgb(0x43, 0x43, 0x43);
        public Color Background { get; } = Color.FromRgb(0x0);
        public Color GridStroke { get; } = Color.FromRgb(0x1F);
        public Color AxisSeparator { get; } = Color.FromArgb(0xB2, 0xFF, 0xFF, 0xFF);
        public Color AxisLabelForeground { get; } = Color.FromRgb(0xFF);
        public Color MenuLabelForeground { get; } = Color.FromRgb(0xFF);
        public Color MenuLabelForeground_HalfTransparent { get; } = Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF);
        public Color MenuLabelForeground_QuarterTransparent { get; } = Color.FromArgb(0xDE, 0xFF, 0xFF, 0xFF);
        /// <summary>
        /// Same value as ToolsPanelTint. The off-image tint is a separate fixed color.
        /// </summary>
        public Color DistanceMeasureOnImageTint { get => ToolsPanelTint; }
        public Theme Theme { get; } = Theme.Dark;
        public Color PeriodSeparatorsStroke { get; } = Color.FromRgb(0x50);
        public Color PanelTitleForeground { get; } = Color.FromRgb(0xFF);
        public Color DrawingAura { get; } = Color.FromArgb(0xE6, 0x29, 0x29, 0x29);
        public Color LineChartStroke { get => _brokerSpecificColors.LineChartStroke; }
        public Color DotsChartStroke { get => _brokerSpecificColors.DotsChartStroke; }
        public Color CrosshairMeasureStroke { get; } = Color.FromRgb(0xCA, 0x4A, 0x67);
        public Color CrosshairPrimeStroke { get; } = Color.FromRgb(0x46, 0x81, 0xD4);
        public Color DistanceMeasureOffImageTint { get; } = Color.FromRgb(0xCA, 0x4A, 0x67);
        public Color ToolsPanelTint { get; } = Color.FromRgb(0xA9);

        /// <summary>
        /// For every tick chart kind (dots, candles and bars, lines, area), bid strokes use the
        /// broker's negative accent and ask strokes use its positive accent. Changing an accent
        /// therefore recolors all eight strokes.
        /// </summary>
        public Color TickT1DotsBidChartStroke => _brokerSpecificColors.NegativeAccent;
        public Color TickT1DotsAskChartStroke => _brokerSpecificColors.PositiveAccent;
        public Color TickT1CandlesAndBarsBidChartStroke => _brokerSpecificColors.NegativeAccent;
        public Color TickT1CandlesAndBarsAskChartStroke => _brokerSpecificColors.PositiveAccent;
        public Color TickT1LinesBidChartStroke => _brokerSpecificColors.NegativeAccent;
        public Color TickT1LinesAskChartStroke => _brokerSpecificColors.PositiveAccent;
        public Color TickT1AreaBidPathChartStroke => _brokerSpecificColors.NegativeAccent;
        public Color TickT1AreaAskPathChartStroke => _brokerSpecificColors.PositiveAccent;
        public Color CrosshairMeasureTextForeground { get; } = Color.FromArgb(0x8A, 0xFF, 0xFF, 0xFF);

        /// <summary>
        /// Stroke and both gradient ends share the same RGB and differ only in alpha. The start
        /// alpha 0x7F is higher than the stop alpha 0x19, so the area fill fades toward the stop
        /// end.
        /// </summary>
        public Color AreaStrokeColor { get; } = Color.FromRgb(0x19, 0x89, 0xAE);
        public Color AreaGradientStartColor { get; } = Color.FromArgb(0x7F, 0x19, 0x89, 0xAE);
        public Color AreaGradientStopColor { get; } = Color.FromArgb(0x19, 0x19, 0x89, 0xAE);
        /// <summary>
        /// Bid and ask area gradients apply the same two alphas, 0x7F at the start and 0x19 at the
        /// stop, to the accent colors. The tick area fill fades the same way as the standard area
        /// fill.
        /// </summary>
        public Color TickT1BidAreaGradientStartColor { get => _brokerSpecificColors.NegativeAccent.WithAlpha(0x7F); }
        public Color TickT1BidAreaGradientStopColor { get => _brokerSpecificColors.NegativeAccent.WithAlpha(0x19); }
        public Color TickT1AskAreaGradientStartColor { get => _brokerSpecificColors.PositiveAccent.WithAlpha(0x7F); }
        public Color TickT1AskAreaGradientStopColor { get => _brokerSpecificColors.PositiveAccent.WithAlpha(0x19); }

        public Color ConnectionStatusPanelBackgroundColor { get; } = Color.FromArgb(0x1E, 0xFF, 0xFF, 0xFF);

        public Color ConnectionStatusPanelTextColor { get; } = Color.FromRgb(0xB2);

        public Color InvalidDataWarningTextColor { get; } = Color.FromHex(0xFFFFF);

        public Color HintTextColor { get; } = Color.FromArgb(0x33, 0xFF, 0xFF, 0xFF);

        private readonly IBrokerSpecificColorsConfiguration _brokerSpecificColors;
    }
}
