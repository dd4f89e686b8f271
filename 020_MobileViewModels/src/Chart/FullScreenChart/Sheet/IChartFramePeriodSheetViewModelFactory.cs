/*
 * Builds the frame period sheet from the shared thread-safe chart context.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartFramePeriodSheetViewModelFactory
    {
        IChartFramePeriodSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext);
    }
}
