/*
 * Allocations tab of the memory traffic report. It lists per-type allocation view models and has
 * the same fully collected toggle, sort order and clipboard commands as the details screen.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    public interface IMemoryTrafficReportTestToolAllocationsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IMemoryTrafficAllocationViewModel> Allocations { get; }

        bool IsFullyCollectedVisible { get; }

        MemoryTrafficTestToolAllocationsSortingOrder SortingOrder { get; }

        IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }

        IMobileCommand SwitchSortingOrderCommand { get; }

        IMobileCommand CopyToClipboardCommand { get; }
    }
}
