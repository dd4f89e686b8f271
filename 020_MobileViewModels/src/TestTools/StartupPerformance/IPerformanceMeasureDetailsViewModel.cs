/*
 * Full-screen detail for one performance measure: its view model, its inner measures with their
 * formatted time, its own time, a flag for whether it has inner measures, and a backtrace.
 */
using Mobile.ViewModels.Analytic;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IPerformanceMeasureDetailsViewModel : IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider
    {
        IPerformanceMeasureViewModel MeasureViewModel { get; }
        IPerformanceMeasureViewModel[] InnerMeasureViewModels { get; }
        string InnerMeasuresTimeFormatted { get; }
        bool HasInnerMeasures { get; }
        string OwnTimeFormatted { get; }
        string Backtrace { get; }
    }
}
