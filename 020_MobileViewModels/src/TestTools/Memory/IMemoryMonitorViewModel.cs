/*
 * Memory monitor overlay that exposes chart series, counts of tracked objects, allocations and
 * collections, managed megabytes and a recording flag. It also offers commands to reset
 * statistics, collect garbage, trim tracked data, open a report and toggle recording.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.TestTools.Memory
{
    public interface IMemoryMonitorViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Each chart series is a read-only list of doubles, so views can read the points but not
        /// change them.
        /// </summary>
        IReadOnlyList<double> MemoryTrackingObjectsChartPoints { get; }
        IReadOnlyList<double> ManagedMemoryUsedChartPoints { get; }
        IReadOnlyList<double> MemoryTrackingObjectsAllocatedPerPeriodChartPoints { get; }
        IReadOnlyList<double> MemoryTrackingObjectsCollectedPerPeriodChartPoints { get; }
        bool IsVisible { get; }
        int MemoryTrackingObjectsCount { get; }
        long CustomValue { get; }
        long ManagedMegabytes { get; }
        int AllocatedCount { get; }
        int CollectedCount { get; }
        bool IsRecording { get; }
        IMobileCommand ResetTrafficStatisticsCommand { get; }
        IMobileCommand CollectGarbageCommand { get; }
        IMobileCommand Remove10TicksFromMemoryTrackingObjectsDataCommand { get; }
        IMobileCommand OpenReportCommand { get; }
        IMobileCommand ToggleRecordingCommand { get; }
    }
}
