/*
 * Processes the root performance measures taken at startup, together with the total elapsed time
 * in seconds.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.Infrastructure.Instrumentation
{
    public interface IStartupMeasuresPostProcessingService
    {
        void Process(IEnumerable<IPerformanceMeasure> rootMeasures, double totalElapsedSeconds);
    }
}
