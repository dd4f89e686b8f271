/*
 * Backs the partner history tab: a deal list mirrored from the partner deals repository, a loading
 * status view model fed by the same repository, and a time column header that shows the user's UTC
 * offset. The first activation triggers one deal request, covering the span from the start-time
 * provider's value to the server's current UTC time. If the repository cannot accept requests yet,
 * the tab waits on CanRequestItemsChanged and requests once the flag becomes true. Later
 * activations and OnDeactivated do nothing.
 */
using System.Collections.Generic;
using Common.Domain.Partner;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Deals;
using Common.Domain.Time;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.TabToolbarItems;
using Common.ViewModels.Collections;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    [Export(InstanceKind.PerDependency, typeof(IPartnerHistoryTabViewModel), typeof(PartnerHistoryTabViewModel))]
    public class PartnerHistoryTabViewModel : TabOrScreenViewModel, IPartnerHistoryTabViewModel
    {
        private readonly IDealRequestStartTimeProvider _dealRequestStartTimeProvider;
        private readonly IPartnerDealsRepository _partnerDealsRepository;
        private readonly IObsoleteUserTimeService _userTimeService;

        /// <summary>
        /// Set on the first activation, so switching back to the tab never issues a second request
        /// or adds a second subscription.
        /// </summary>
        private bool _initialized;
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        public PartnerHistoryTabViewModel(IPartnerDealsRepository partnerDealsRepository,
                                          IViewModelCollectionFactory viewModelCollectionFactory,
                                          IFactory<PartnerDeal, IPartnerDealViewModel> dealViewModelFactory,
                                          IObsoleteUserTimeService userTimeService,
                                          IDealRequestStartTimeProvider dealRequestStartTimeProvider,
                                          IFactory<ILoadingStatusProvider, ILoadingStatusViewModel>
                                              loadingStatusViewModelFactory)
        {
            _partnerDealsRepository = partnerDealsRepository;
            _userTimeService = userTimeService;
            _dealRequestStartTimeProvider = dealRequestStartTimeProvider;
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(_partnerDealsRepository);
            // The deal factory turns each repository item into a row. The collection is created
            // with the variant that does not dispose the row view models, and it is exposed as a
            // UI-thread collection for binding.
            Deals = viewModelCollectionFactory.CreateCollectionWithoutViewModelDispose<PartnerDeal, IPartnerDealViewModel>
                                               (_partnerDealsRepository.Items, dealViewModelFactory.Create)
                                              .AsUIThreadCollection();
        }

        /// <summary>
        /// A two-line header: the localized time label, then the user offset in parentheses after
        /// "UTC". It matches the converted execution times shown in each row.
        /// </summary>
        public string DealExecutionTimeColumnHeader =>
            $"{MobileStrings.Time}\n(UTC{_userTimeService.UserTimeOffset.GetFormattedOffset()})";

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public UIThreadCollection<IPartnerDealViewModel> Deals { get; }

        public string AnalyticScreenId => "PartnerHistory";

        public string Title => MobileStrings.History;
        public string TabInfoMessage => null;

        public void OnActivated()
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;

            if (_partnerDealsRepository.CanRequestItems)
            {
                RequestDeals();
            }
            else
            {
                // Deferred start: OnCanRequestItemsChanged removes itself once requests become
                // possible.
                _partnerDealsRepository.CanRequestItemsChanged += OnCanRequestItemsChanged;
            }
        }

        public void OnDeactivated()
        {
        }

        private void OnCanRequestItemsChanged()
        {
            // The event can fire while requests are still blocked; staying subscribed in that case
            // keeps the tab waiting for a later change.
            if (!_partnerDealsRepository.CanRequestItems)
            {
                return;
            }

            // Unsubscribing before requesting keeps the request to a single call, even if the flag
            // toggles again later.
            _partnerDealsRepository.CanRequestItemsChanged -= OnCanRequestItemsChanged;
            RequestDeals();
        }
        
        private void RequestDeals()
        {
            // The request window ends at server time, not device time, so the range matches the
            // server's clock.
            var to = _userTimeService.ServerUtcNow;
            var from = _dealRequestStartTimeProvider.GetDealRequestStartTime();

            _partnerDealsRepository.RequestItems(from, to);
        }

        public new void Dispose()
        {
            _partnerDealsRepository.CanRequestItemsChanged -= OnCanRequestItemsChanged;
            Deals.Dispose();
            LoadingStatusViewModel.Dispose();
        }
    }
}
