/*
 * Report tab that shows the unbound view models as a single string.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels
{
    public interface IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel : ITabViewModel
    {
        string UnboundViewModels { get; }
    }
}
