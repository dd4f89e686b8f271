/*
 * Allocation statistics for one stack trace: total allocations, total collections and the
 * remaining count.
 */
using System;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficAllocationByStackTraceViewModel : IDisposable
    {
        string StackTrace { get; }
        int TotalAllocations { get; }
        int TotalCollections { get; }
        int Remaining { get; }
    }
}
