/*
 * Indexes the memory traffic report's two tabs, with allocations at zero.
 */
namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public enum MemoryTrafficReportTabs
    {
        Allocations = 0,
        UnboundViewModels = 1
    }
}
