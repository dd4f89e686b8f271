using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>
    /// Test tool screen with the memory traffic tabs.
    /// </summary>
    public interface IMemoryTrafficReportTestToolViewModel : ITabbedPageViewModel
    {
    }
}
