/*
 * One startup performance tab; its own type adds nothing to the shared tab interface.
 */
namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots
{
    public interface IStartupPerformanceTestToolHotspotEventsTabViewModel : IStartupPerformanceTestToolTabViewModel
    {
    }
}
