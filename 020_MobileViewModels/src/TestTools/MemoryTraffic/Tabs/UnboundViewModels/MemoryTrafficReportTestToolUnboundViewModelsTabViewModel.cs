/*
 * Test-tool tab with a fixed title and fixed text and no toolbar items, commands or state. Its
 * Dispose has nothing to release.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels
{
    [Export(InstanceKind.PerDependency, typeof(IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel))]
    public class MemoryTrafficReportTestToolUnboundViewModelsTabViewModel : TabOrScreenViewModel,
                                                                                  IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel
    {
        public string AnalyticScreenId => nameof(MemoryTrafficReportTestToolUnboundViewModelsTabViewModel);

        public string Title => "Unbound VMs";
        public string TabInfoMessage => null;

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        /// <summary>
        /// A constant string; it is not computed from any tracked data.
        /// </summary>
        public string UnboundViewModels => "UnboundViewModels placeholder";

        public void Dispose()
        {
        }
    }
}
