/*
 * One startup performance tab; it declares nothing beyond the shared tab interface.
 */
namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents
{
    public interface IStartupPerformanceTestToolUIEventsTabViewModel : IStartupPerformanceTestToolTabViewModel
    {
    }
}
