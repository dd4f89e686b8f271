/*
 * Full-screen detail for one type's allocations, grouped by stack trace. It offers a toggle for
 * fully collected entries, a switchable sort order and copying to the clipboard.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficAllocationDetailsViewModel : IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider
    {
        string TypeName { get; }
        IReadOnlyList<IMemoryTrafficAllocationByStackTraceViewModel> AllocationsByStackTrace { get; }
        bool IsFullyCollectedVisible { get; }
        /// <summary>
        /// Takes one of the two values of the allocations sorting enum.
        /// </summary>
        MemoryTrafficTestToolAllocationsSortingOrder SortingOrder { get; }
        IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }
        IMobileCommand SwitchSortingOrderCommand { get; }
        IMobileCommand CopyToClipboardCommand { get; }
    }
}
