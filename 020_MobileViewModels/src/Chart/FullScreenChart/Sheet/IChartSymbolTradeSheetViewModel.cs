/*
 * Wraps the symbol trade view model with info for the chart's trade sheet; InitAsync takes a
 * symbol name and returns a Task.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Symbols.Trade;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartSymbolTradeSheetViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }

        Task InitAsync(string symbolName);
    }
}
