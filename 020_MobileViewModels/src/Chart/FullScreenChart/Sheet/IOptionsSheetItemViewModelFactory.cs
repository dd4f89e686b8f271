/*
 * Builds an options sheet item for one ChartOption, given the thread-safe chart context and the
 * shared main-thread colors.
 */
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IOptionsSheetItemViewModelFactory
    {
        IChartOptionSheetItemViewModel Create(
            ChartOption chartOption,
            IThreadSafeChartContext threadSafeChartContext, 
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel);
    }
}
