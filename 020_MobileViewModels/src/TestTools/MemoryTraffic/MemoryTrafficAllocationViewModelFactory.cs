/*
 * Creates row view models for allocated types, handing the same navigation service and details
 * factory to every row.
 */
using Common.Domain.MemoryProfiling;
using Core.Container.Attributes;
using Core.Container;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>
    /// Single: it holds only shared services and keeps no state per row.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IMemoryTrafficAllocationViewModelFactory))]
    public class MemoryTrafficAllocationViewModelFactory : IMemoryTrafficAllocationViewModelFactory
    {
        private readonly IFactory<MemoryTrafficService.AllocationInfo, IMemoryTrafficAllocationDetailsViewModel> _detailsViewModelFactory;
        private readonly INavigationService _navigationService;

        public MemoryTrafficAllocationViewModelFactory(
          INavigationService navigationService,
          IFactory<MemoryTrafficService.AllocationInfo, IMemoryTrafficAllocationDetailsViewModel> detailsViewModelFactory)
        {
            _navigationService = navigationService;
            _detailsViewModelFactory = detailsViewModelFactory;
        }

        /// <summary>
        /// Each call returns a new row, and nothing is cached per AllocationInfo.
        /// </summary>
        public IMemoryTrafficAllocationViewModel Create(MemoryTrafficService.AllocationInfo allocationInfo)
        {
            return new MemoryTrafficAllocationViewModel(allocationInfo, _navigationService, _detailsViewModelFactory);
        }
    }
}
