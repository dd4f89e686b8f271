/*
 * Builds a favorite frame period entry from a frame period, the shared main-thread colors and the
 * thread-safe chart context.
 */
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IFavoriteChartFramePeriodViewModelFactory
    {
        IFavoriteChartFramePeriodViewModel Create(
            ChartFramePeriod chartFramePeriod,
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
            IThreadSafeChartContext threadSafeChartContext);
    }
}
