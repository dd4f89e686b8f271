using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    /// <summary>
    /// Test tool screen with the startup performance tabs.
    /// </summary>
    public interface IStartupPerformanceTestToolViewModel : ITabbedPageViewModel
    {
    }
}
