/*
 * Lists every color a chart theme supplies, grouped by area: panels and background, grid and axes,
 * crosshair and measuring, menu labels, series strokes and fills, and status texts. All members
 * are get-only, so consumers read the colors and cannot assign them through this contract;
 * IColorConfigurationProvider returns one per Theme.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IChartColorConfiguration
    {
        Color ToolsPanelBackground { get; }
        Color SheetPanelBackground { get; }
        Color SheetPanelDivider { get; }
        Color Background { get; }
        Color GridStroke { get; }
        Color AxisSeparator { get; }
        Color AxisLabelForeground { get; }
        /// <summary>
        /// Theme sits among the colors, so a configuration also reports which theme it belongs to.
        /// </summary>
        Theme Theme { get; }
        Color PeriodSeparatorsStroke { get; }
        Color PanelTitleForeground { get; }
        Color TickVolume { get; }
        Color DrawingAura { get; }
        Color CrosshairMeasureStroke { get; }
        Color CrosshairPrimeStroke { get; }
        Color DistanceMeasureOnImageTint { get; }
        Color DistanceMeasureOffImageTint { get; }
        Color ToolsPanelTint { get; }
        Color MenuLabelForeground { get; }
        /// <summary>
        /// Menu label foreground comes as three separate properties, full, half and quarter
        /// transparent, so each configuration supplies all three.
        /// </summary>
        Color MenuLabelForeground_HalfTransparent { get; }
        Color MenuLabelForeground_QuarterTransparent { get; }
        Color CrosshairMeasureTextForeground { get; }
        Color AreaStrokeColor { get; }
        Color LineChartStroke { get; }
        Color DotsChartStroke { get; }
        /// <summary>
        /// TickT1 strokes come in Bid and Ask pairs for each series style, where LineChartStroke
        /// and DotsChartStroke above are single colors.
        /// </summary>
        Color TickT1DotsBidChartStroke { get; }
        Color TickT1DotsAskChartStroke { get; }
        Color TickT1CandlesAndBarsBidChartStroke { get; }
        Color TickT1CandlesAndBarsAskChartStroke { get; }
        Color TickT1LinesBidChartStroke { get; }
        Color TickT1LinesAskChartStroke { get; }
        Color TickT1AreaBidPathChartStroke { get; }
        Color TickT1AreaAskPathChartStroke { get; }
        /// <summary>
        /// Area gradients are start and stop pairs, given separately for bid, ask and the plain
        /// area below.
        /// </summary>
        Color TickT1BidAreaGradientStartColor { get; }
        Color TickT1BidAreaGradientStopColor { get; }
        Color TickT1AskAreaGradientStartColor { get; }
        Color TickT1AskAreaGradientStopColor { get; }
        Color UpBarFill { get; }
        Color DownBarFill { get; }
        Color AreaGradientStartColor { get; }
        Color AreaGradientStopColor { get; }
        Color ConnectionStatusPanelBackgroundColor { get; }
        Color ConnectionStatusPanelTextColor { get; }
        Color InvalidDataWarningTextColor { get; }
        Color HintTextColor { get; }
    }
}
