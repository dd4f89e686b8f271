/*
 * Defines the chart options sheet with ten option items: ask, bid, positions, orders, grid, period
 * separators, tick volume, indicator titles, targets and dark theme. Two flags tell whether the
 * targets option, and the positions and orders options, are enabled. A settable command shows the
 * tutorial.
 */
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartOptionsSheetViewModel : INotifyPropertyChanged, IDisposable
    {
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
        IChartOptionSheetItemViewModel AskOption { get; }
        IChartOptionSheetItemViewModel BidOption { get; }
        IChartOptionSheetItemViewModel PositionsOption { get; }
        IChartOptionSheetItemViewModel OrdersOption { get; }
        IChartOptionSheetItemViewModel GridOption { get; }
        IChartOptionSheetItemViewModel PeriodSeparatorsOption { get; }
        IChartOptionSheetItemViewModel TickVolumeOption { get; }
        IChartOptionSheetItemViewModel IndicatorTitlesOption { get; }
        IChartOptionSheetItemViewModel TargetsOption { get; }
        IChartOptionSheetItemViewModel DarkThemeOption { get; }
        Boolean IsTargetsOptionEnabled { get; }
        Boolean ArePositionsAndOrdersOptionsEnabled { get; }
        IMobileCommand ShowTutorialCommand { get; set; }
        /// <summary>
        /// The flag concerns the positions and orders options, the same pair that
        /// ArePositionsAndOrdersOptionsEnabled reports on.
        /// </summary>
        void Initialize(Boolean showPositionsAndOrdersOptions);
    }
}
