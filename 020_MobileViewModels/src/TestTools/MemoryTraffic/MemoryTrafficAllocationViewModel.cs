/*
 * Represents one allocated type as a list row with its allocation, collection and remaining
 * counts, and opens that type's details screen on command.
 */
using Common.Domain.MemoryProfiling;
using Common.ViewModels.NotifyPropertyChanged;
using Core.Container;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TestTools.Memory;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public class MemoryTrafficAllocationViewModel : NotificationObject, IMemoryTrafficAllocationViewModel
    {
        private readonly IFactory<MemoryTrafficService.AllocationInfo, IMemoryTrafficAllocationDetailsViewModel> _detailsViewModelFactory;
        private readonly MemoryTrafficService.AllocationInfo _allocationInfo;
        private readonly INavigationService _navigationService;

        public MemoryTrafficAllocationViewModel(MemoryTrafficService.AllocationInfo allocationInfo, INavigationService navigationService, IFactory<MemoryTrafficService.AllocationInfo, IMemoryTrafficAllocationDetailsViewModel> detailsViewModelFactory)
        {
            _allocationInfo = allocationInfo;
            _navigationService = navigationService;
            _detailsViewModelFactory = detailsViewModelFactory;
            TypeName = MemoryReportBuilder.FormatTypeName(allocationInfo.Type);
            TotalAllocations = allocationInfo.GetTotalAllocations();
            TotalCollections = allocationInfo.GetTotalCollections();
            // All counts are read once here. The checked subtraction throws on overflow; for
            // example, 10 allocations and 7 collections give Remaining 3.
            Remaining = checked(TotalAllocations - TotalCollections);
            ShowDetailsCommand = new MobileRelayCommand(ShowDetails);
        }

        public string TypeName { get; }
        public int TotalAllocations { get; }
        public int TotalCollections { get; }
        public int Remaining { get; }
        public IMobileCommand ShowDetailsCommand { get; }

        private void ShowDetails()
        {
            // A new details view model is created on every press, so each pushed screen gets its
            // own instance built from the same AllocationInfo.
            _navigationService.Push(_detailsViewModelFactory.Create(_allocationInfo));
        }

        public void Dispose()
        {
            ShowDetailsCommand.Dispose();
        }
    }
}
