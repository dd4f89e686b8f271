/*
 * Declares a ready-status log of startup performance: a full text report; measure lists for
 * critical, container, bootstrapper, UI, hotspot and unfinished events; and the total measured
 * time as a TimeSpan.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.Domain.Instrumentation
{
    public interface IStartupPerformanceLogService : IReadyStatusProvider
    {
        string FullReport { get; }
        IReadOnlyList<IPerformanceMeasure> CriticalEvents { get; }
        IReadOnlyList<IPerformanceMeasure> ContainerEvents { get; }
        IReadOnlyList<IPerformanceMeasure> BootstrapperEvents { get; }
        IReadOnlyList<IPerformanceMeasure> UIEvents { get; }
        IReadOnlyList<IPerformanceMeasure> Hotspots { get; }
        IReadOnlyList<IPerformanceMeasure> UnfinishedMeasures { get; }
        TimeSpan TotalMeasuredTime { get; }

        /// <summary>
        /// Initialize takes no arguments and returns nothing, so any results are read back through
        /// the properties above.
        /// </summary>
        void Initialize();
    }
}
