/*
 * Groups the sheets of the full-screen chart: target actions, symbol trade, frame period, plot
 * type, options, indicators and drawings. Each sheet is its own view model. SelectedSheet reports
 * which sheet is chosen, and the group also exposes a hide command and the shared main-thread
 * chart colors.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.Targets.ActionSheet;
using Mobile.ViewModels.Commands;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IChartSheetViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IChartTargetSheetViewModel ChartTargetSheetViewModel { get; }
        IChartSymbolTradeSheetViewModel ChartSymbolTradeSheetViewModel { get; }
        IChartFramePeriodSheetViewModel ChartFramePeriodSheetViewModel { get; }
        IChartPlotTypeSheetViewModel ChartPlotTypeSheetViewModel { get; }
        IChartOptionsSheetViewModel ChartOptionsSheetViewModel { get; }
        IChartIndicatorSheetViewModel ChartIndicatorSheetViewModel { get; }
        IChartDrawingsSheetViewModel ChartDrawingsSheetViewModel { get; }
        SelectedSheet SelectedSheet { get; }
        IMobileCommand HideCommand { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>
        /// Takes the full-screen chart parameters and returns a Task, which callers can await.
        /// </summary>
        Task Initialize(FullScreenChartViewModelParameters parameters);
    }
}
