/*
 * Builds the memory report text by passing the current snapshot and the last marked snapshot from
 * MemoryMonitorService to MemoryReportBuilder.
 */
using Common.Domain.MemoryProfiling;

namespace Mobile.ViewModels.TestTools.Memory
{
    public static class MemoryMonitorManager
    {
        public static string GetReport()
        {
            return MemoryReportBuilder.CreateReport(MemoryMonitorService.GetCurrentSnapshot(), MemoryMonitorService.GetMarkedSnapshot());
        }
    }
}
