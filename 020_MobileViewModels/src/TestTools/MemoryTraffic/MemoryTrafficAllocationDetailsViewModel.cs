/*
 * Shows, for one allocated type, its allocations grouped by stack trace. UpdateAllocations
 * rebuilds the list from the AllocationInfo at construction and whenever the collected-rows toggle
 * or the sorting order changes, because both private setters call it after storing the new value.
 * Commands flip those two settings and copy the list currently shown to the clipboard. State lives
 * in thread-safe fields created for this instance and disposed with it.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.MemoryProfiling;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    [Export(InstanceKind.PerDependency, typeof(IMemoryTrafficAllocationDetailsViewModel))]
    public class MemoryTrafficAllocationDetailsViewModel : TabOrScreenViewModel, IMemoryTrafficAllocationDetailsViewModel
    {
        private readonly MemoryTrafficService.AllocationInfo _allocationInfo;
        private readonly ICopyTextToClipboardService _copyTextToClipboardService;
        private readonly IMobileThreadSafeField<bool> _isFullyCollectedVisibleField;
        private readonly IMobileThreadSafeField<IReadOnlyList<IMemoryTrafficAllocationByStackTraceViewModel>> _allocationsByStackTraceField;
        private readonly IMobileThreadSafeField<MemoryTrafficTestToolAllocationsSortingOrder> _sortingOrderField;

        public string AnalyticScreenId => nameof(MemoryTrafficAllocationDetailsViewModel);

        public string Title => TypeName;

        public string TypeName { get; }

        public MemoryTrafficAllocationDetailsViewModel(MemoryTrafficService.AllocationInfo allocationInfo, ICopyTextToClipboardService copyTextToClipboardService, IMobileRelayCommandFactory relayCommandFactory)
        {
            TypeName = MemoryReportBuilder.FormatTypeName(allocationInfo.Type);
            _allocationInfo = allocationInfo;
            _copyTextToClipboardService = copyTextToClipboardService;
            _isFullyCollectedVisibleField = MobileThreadSafeFields.CreateMutable<bool>(this);
            _allocationsByStackTraceField = MobileThreadSafeFields.CreateMutable<IReadOnlyList<IMemoryTrafficAllocationByStackTraceViewModel>>(this);
            _sortingOrderField = MobileThreadSafeFields.CreateMutable<MemoryTrafficTestToolAllocationsSortingOrder>(this);
            ToggleDisplayFullyCollectedObjectsCommand = relayCommandFactory.Create(ToggleCollectedObjects);
            SwitchSortingOrderCommand = relayCommandFactory.Create(SwitchSortingOrder);
            CopyToClipboardCommand = relayCommandFactory.Create(CopyToClipboard);
            // This call must stay after the three fields are created, because it reads
            // IsFullyCollectedVisible and SortingOrder through them. At this point both still hold
            // their default values.
            UpdateAllocations();
        }

        public IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }
        public IMobileCommand SwitchSortingOrderCommand { get; }
        public IMobileCommand CopyToClipboardCommand { get; }

        public bool IsFullyCollectedVisible
        {
            get => _isFullyCollectedVisibleField.Get();
            private set
            {
                _isFullyCollectedVisibleField.Set(value);
                UpdateAllocations();
            }
        }

        public MemoryTrafficTestToolAllocationsSortingOrder SortingOrder
        {
            get => _sortingOrderField.Get();
            private set
            {
                _sortingOrderField.Set(value);
                UpdateAllocations();
            }
        }

        public IReadOnlyList<IMemoryTrafficAllocationByStackTraceViewModel> AllocationsByStackTrace
        {
            get => _allocationsByStackTraceField.Get();
            private set => _allocationsByStackTraceField.Set(value);
        }

        private void ToggleCollectedObjects()
        {
            IsFullyCollectedVisible = !IsFullyCollectedVisible;
        }

        private void SwitchSortingOrder()
        {
            // Any value other than TotalAllocations, not only Remaining, switches the order to
            // TotalAllocations.
            SortingOrder = (SortingOrder == MemoryTrafficTestToolAllocationsSortingOrder.TotalAllocations)
              ? MemoryTrafficTestToolAllocationsSortingOrder.Remaining
              : MemoryTrafficTestToolAllocationsSortingOrder.TotalAllocations;
        }

        private void CopyToClipboard()
        {
            var newLine = System.Environment.NewLine;
            // Entries are separated by a blank line. Each one starts with a "****" marker line,
            // followed by the stack trace and its allocated, collected and remaining counts.
            var stringToCopy = string.Join($"{newLine}{newLine}", AllocationsByStackTrace.Select(allocation => $"****{newLine}{allocation.StackTrace}{newLine}Allocated: {allocation.TotalAllocations}{newLine}Collected: {allocation.TotalCollections}{newLine}Remaining: {allocation.Remaining}"));
            _copyTextToClipboardService.CopyToClipboard(stringToCopy);
        }

        private void UpdateAllocations()
        {
            // Rows whose Remaining is zero are hidden unless IsFullyCollectedVisible is true, and
            // the remaining rows are sorted descending by the chosen count. Example: with rows of
            // Remaining 0 and 5, only the second shows while the toggle is off; turning it on
            // shows both.
            AllocationsByStackTrace = _allocationInfo.AllocationsByStackTrace.Select(pair => (IMemoryTrafficAllocationByStackTraceViewModel)new MemoryTrafficAllocationByStackTraceViewModel(pair.Key, pair.Value)).Where(allocation => IsFullyCollectedVisible || (allocation.Remaining > 0)).OrderByDescending(allocation => (SortingOrder == MemoryTrafficTestToolAllocationsSortingOrder.TotalAllocations) ? allocation.TotalAllocations : allocation.Remaining).ToList();
        }

        public void Dispose()
        {
            // The rows are disposed before the field that holds them, since
            // AllocationsByStackTrace reads through that field.
            AllocationsByStackTrace.DisposeAll();
            _isFullyCollectedVisibleField.Dispose();
            _allocationsByStackTraceField.Dispose();
            _sortingOrderField.Dispose();
            ToggleDisplayFullyCollectedObjectsCommand.Dispose();
            SwitchSortingOrderCommand.Dispose();
            CopyToClipboardCommand.Dispose();
        }
    }
}
