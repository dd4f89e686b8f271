/*
 * Builds an allocation view model from an AllocationInfo nested in the memory traffic service
 * class.
 */
using static Common.Domain.MemoryProfiling.MemoryTrafficService;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficAllocationViewModelFactory
    {
        IMemoryTrafficAllocationViewModel Create(AllocationInfo allocationInfo);
    }
}
