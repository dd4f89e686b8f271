/*
 * Two sort keys for allocations: total allocations, which is the zero default, or remaining.
 */
namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    public enum MemoryTrafficTestToolAllocationsSortingOrder
    {
        TotalAllocations = 0,
        Remaining = 1,
    }
}
