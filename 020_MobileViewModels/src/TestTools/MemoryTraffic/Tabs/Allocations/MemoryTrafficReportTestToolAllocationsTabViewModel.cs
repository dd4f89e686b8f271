/*
 * Tab listing per-type allocation counts from the static memory traffic service, with commands to
 * show or hide fully collected types, switch the sort key and copy the list as text. Filter and
 * sort options are kept in thread-safe fields. Each option setter stores the new value and then
 * rebuilds Allocations, so the list matches the current options. The list is rebuilt only on
 * construction and on option changes, not when the service's data changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.MemoryProfiling;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    [Export(InstanceKind.PerDependency, typeof(IMemoryTrafficReportTestToolAllocationsTabViewModel))]
    public class MemoryTrafficReportTestToolAllocationsTabViewModel : TabOrScreenViewModel,
                                                                            IMemoryTrafficReportTestToolAllocationsTabViewModel
    {
        private readonly IMemoryTrafficAllocationViewModelFactory _memoryTrafficAllocationViewModelFactory;
        private readonly ICopyTextToClipboardService _copyTextToClipboardService;

        private readonly IMobileThreadSafeField<bool>                                                   _isFullyCollectedVisibleField;
        private readonly IMobileThreadSafeField<IReadOnlyList<IMemoryTrafficAllocationViewModel>> _allocationsField;
        private readonly IMobileThreadSafeField<MemoryTrafficTestToolAllocationsSortingOrder> _sortingOrderField;

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        public MemoryTrafficReportTestToolAllocationsTabViewModel(
            IMemoryTrafficAllocationViewModelFactory memoryTrafficAllocationViewModelFactory,
            IMobileRelayCommandFactory              relayCommandFactory,
            ICopyTextToClipboardService             copyTextToClipboardService)
        {
            _memoryTrafficAllocationViewModelFactory = memoryTrafficAllocationViewModelFactory;
            _copyTextToClipboardService              = copyTextToClipboardService;

            ToggleDisplayFullyCollectedObjectsCommand = relayCommandFactory.Create(ToggleCollectedObjects);
            SwitchSortingOrderCommand                 = relayCommandFactory.Create(SwitchSortingOrder);
            CopyToClipboardCommand                    = relayCommandFactory.Create(CopyToClipboard);

            // These fields must exist before the UpdateAllocations call below, which reads the
            // options through them and writes the list.
            _isFullyCollectedVisibleField = MobileThreadSafeFields.CreateMutable<bool>(this);
            _allocationsField             = MobileThreadSafeFields.CreateMutable<IReadOnlyList<IMemoryTrafficAllocationViewModel>>(this);
            _sortingOrderField            = MobileThreadSafeFields.CreateMutable<MemoryTrafficTestToolAllocationsSortingOrder>(this);

            // The first build uses the default options, so fully collected types start out hidden.
            UpdateAllocations();
        }

        public string AnalyticScreenId => nameof(MemoryTrafficReportTestToolAllocationsTabViewModel);

        public string Title => "Allocations";
        public string TabInfoMessage => null;

        private void ToggleCollectedObjects() => IsFullyCollectedVisible = !IsFullyCollectedVisible;

        /// <summary>
        /// Switches between the two orders; any value other than TotalAllocations becomes
        /// TotalAllocations.
        /// </summary>
        private void SwitchSortingOrder()
        {
            SortingOrder = SortingOrder == MemoryTrafficTestToolAllocationsSortingOrder.TotalAllocations
                               ? MemoryTrafficTestToolAllocationsSortingOrder.Remaining
                               : MemoryTrafficTestToolAllocationsSortingOrder.TotalAllocations;
        }

        private void CopyToClipboard()
        {
            var newLine = Environment.NewLine;
            // Copies the list exactly as it is filtered and sorted. Each type becomes four lines,
            // a bold name followed by Allocated, Collected and Remaining, and types are separated
            // by one blank line.
            var body = string.Join($"{newLine}{newLine}", Allocations.Select(allocation =>
                $"**{allocation.TypeName}**{newLine}" +
                $"Allocated: {allocation.TotalAllocations}{newLine}" +
                $"Collected: {allocation.TotalCollections}{newLine}" +
                $"Remaining: {allocation.Remaining}"));

            _copyTextToClipboardService.CopyToClipboard(body);
        }

        /// <summary>
        /// Builds a new view model for each entry. It drops types with nothing remaining unless
        /// fully collected ones are shown, then sorts largest first by the chosen key. Example: A
        /// has 10 allocated and 0 remaining, B has 5 and 3. With collected types hidden, only B is
        /// listed. With them shown, the order is A, B by total and B, A by remaining.
        /// </summary>
        private void UpdateAllocations() => Allocations =
            MemoryTrafficService.Allocations
                                .Select(pair => _memoryTrafficAllocationViewModelFactory.Create(pair.Value))
                                .Where(allocation => IsFullyCollectedVisible || allocation.Remaining > 0)
                                .OrderByDescending(allocation => SortingOrder == MemoryTrafficTestToolAllocationsSortingOrder.TotalAllocations
                                                                     ? allocation.TotalAllocations
                                                                     : allocation.Remaining)
                                .ToList();

        public IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }
        public IMobileCommand SwitchSortingOrderCommand                 { get; }
        public IMobileCommand CopyToClipboardCommand                    { get; }

        public bool IsFullyCollectedVisible
        {
            get => _isFullyCollectedVisibleField.Get();
            private set
            {
                // The value is stored first and the list rebuilt after, because UpdateAllocations
                // reads the option back through the getter.
                _isFullyCollectedVisibleField.Set(value, nameof(IsFullyCollectedVisible));
                UpdateAllocations();
            }
        }

        public MemoryTrafficTestToolAllocationsSortingOrder SortingOrder
        {
            get => _sortingOrderField.Get();
            private set
            {
                // Same order as the filter setter: store the new key, then rebuild with it.
                _sortingOrderField.Set(value, nameof(SortingOrder));
                UpdateAllocations();
            }
        }

        public IReadOnlyList<IMemoryTrafficAllocationViewModel> Allocations
        {
            get => _allocationsField.Get();
            private set => _allocationsField.Set(value, nameof(Allocations));
        }

        public void Dispose()
        {
            TabToolbarItemViewModelCollection.DisposeAll();
            // Disposes only the view models in the current list.
            Allocations.DisposeAll();
            _isFullyCollectedVisibleField.Dispose();
            _allocationsField.Dispose();
            _sortingOrderField.Dispose();

            ToggleDisplayFullyCollectedObjectsCommand.Dispose();
            SwitchSortingOrderCommand.Dispose();
            CopyToClipboardCommand.Dispose();
        }
    }
}
