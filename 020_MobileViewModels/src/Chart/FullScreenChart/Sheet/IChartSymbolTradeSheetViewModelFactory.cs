/*
 * Builds the symbol trade sheet from the thread-safe chart context and a service for closing the
 * screen.
 */
using Mobile.ViewModels.Main;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartSymbolTradeSheetViewModelFactory
    {
        IChartSymbolTradeSheetViewModel Create(
            IThreadSafeChartContext threadSafeChartContext, 
            ICloseScreenService closeScreenService);
    }
}
