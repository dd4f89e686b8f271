/*
 * Creates an indicator sheet view model bound to one thread-safe chart context.
 */
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public interface IChartIndicatorSheetViewModelFactory
    {
        IChartIndicatorSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext);
    }
}
