/*
 * Startup performance tab that exposes container measures as an enumerable, together with the
 * total elapsed seconds.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IStartupPerformanceTestToolTabViewModel : ITabViewModel
    {
        IEnumerable<IPerformanceMeasureViewModel> ContainerMeasures { get; }
        double TotalElapsedSeconds { get; }
    }
}
