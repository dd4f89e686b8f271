/*
 * Walks a tree of startup performance measures depth first and sets each measure's share of the
 * total startup time as a percentage.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.Infrastructure.Instrumentation
{
    [Export(InstanceKind.Single, typeof(IStartupMeasuresPostProcessingService))]
    public class StartupMeasuresPostProcessingService : IStartupMeasuresPostProcessingService
    {
        public void Process(IEnumerable<IPerformanceMeasure> rootMeasures, double totalElapsedSeconds)
        {
            foreach (var measure in rootMeasures)
            {
                // Every level divides by the same overall total. A 0.5 s measure in a 2 s startup
                // gets 25, whether it is a root or nested. A total of zero gives Infinity or NaN
                // under double division.
                measure.TotalTimePercentage = measure.TotalElapsedSeconds / totalElapsedSeconds * 100;

                if (measure.InnerMeasures.Count > 0)
                {
                    Process(measure.InnerMeasures, totalElapsedSeconds);
                }
            }
        }
    }
}
