/*
 * One startup performance tab; it adds no members to the shared tab interface.
 */
namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents
{
    public interface IStartupPerformanceTestToolBootstrapEventsTabViewModel : IStartupPerformanceTestToolTabViewModel
    {
    }
}
