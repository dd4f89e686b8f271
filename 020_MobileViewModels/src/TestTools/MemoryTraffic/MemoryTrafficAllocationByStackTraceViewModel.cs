/*
 * Holds the figures for one allocating stack trace in a memory traffic details list.
 */
using Common.Domain.MemoryProfiling;
using Common.ViewModels.NotifyPropertyChanged;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public class MemoryTrafficAllocationByStackTraceViewModel : NotificationObject, IMemoryTrafficAllocationByStackTraceViewModel
    {
        public MemoryTrafficAllocationByStackTraceViewModel(string stackTrace, MemoryTrafficService.AllocationsCollections allocationsCollections)
        {
            // The counts are copied once here, so the row does not change if the source collection
            // is updated later. An empty stack trace is replaced by an explanatory message instead
            // of being stripped.
            StackTrace = stackTrace.HasChars() ? MemoryTrackingObjectInfo.StripOwnStackTrace(stackTrace) : "Stack trace is empty. Probably stack trace capturing is disabled in MemoryMonitorService.";
            TotalAllocations = allocationsCollections.AllocationsCount;
            TotalCollections = allocationsCollections.CollectionsCount;
            Remaining = allocationsCollections.RemainingCount;
        }

        public string StackTrace { get; }

        public int TotalAllocations { get; }

        public int TotalCollections { get; }

        public int Remaining { get; }

        public void Dispose()
        {
        }
    }
}
