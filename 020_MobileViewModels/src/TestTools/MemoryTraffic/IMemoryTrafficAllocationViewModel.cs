/*
 * One type's allocation totals, collections and remaining count, with a command to open its
 * details.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficAllocationViewModel : IDisposable
    {
        string TypeName { get; }
        int TotalAllocations { get; }
        int TotalCollections { get; }
        int Remaining { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }
}
