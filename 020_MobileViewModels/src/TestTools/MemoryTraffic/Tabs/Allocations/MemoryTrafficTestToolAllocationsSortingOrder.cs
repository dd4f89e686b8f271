namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    public enum MemoryTrafficTestToolAllocationsSortingOrder
    {
        /// <summary>
        /// Sort by total allocations or by objects still alive.
        /// </summary>
        Allocations = 0,
        Remaining = 1,
    }
}
