/*
 * Defines the plot type sheet, with one command per plot type: bars, candlesticks, line, dots and
 * area. It also exposes the selected ChartPlotType, the shared colors and an Initialize call that
 * takes a symbol name.
 */
using Common.ViewModels.Threading;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartPlotTypeSheetViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IMobileCommand SetBarsCommand { get; }
        IMobileCommand SetCandleSticksCommand { get; }
        IMobileCommand SetLineCommand { get; }
        IMobileCommand SetDotsCommand { get; }
        IMobileCommand SetAreaCommand { get; }
        ChartPlotType SelectedChartPlotType { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        void Initialize(string symbolName);
    }
}
