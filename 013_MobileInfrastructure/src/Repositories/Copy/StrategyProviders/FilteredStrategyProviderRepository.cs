/*
 * Keeps a paged, filtered list of strategy providers in step with the filter and sort settings.
 * Changing either setting triggers a full refresh through the base repository, which calls
 * LoadStrategyProviders. Each page asks the loader for up to 20 entries, starting after those
 * already held. After a page completes, CanLoadMore is recomputed and the available requests
 * service is told that filtered strategies have loaded. Providers that stop are removed from the
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.Single, "Copy", typeof(IFilteredStrategyProviderRepository))]
    public sealed class FilteredStrategyProviderRepository : StrategyProviderRepositoryBase, IFilteredStrategyProviderRepository
    {
        /// <summary>
        /// Page size; a page that returns exactly this many entries means more may follow.
        /// </summary>
        private const int LoadingLimit = 20;

        private readonly ICopyAvailableRequestsStatusService _copyAvailableRequestsStatusService;
        private readonly IFilteredStrategyProviderLoader _strategyProviderLoader;
        private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;

        /// <summary>
        /// Starts true so the first page can load; it is reset to true whenever the loader becomes
        /// ready.
        /// </summary>
        private bool _canLoadMore = true;

        public FilteredStrategyProviderRepository(
            IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage,
            IFilteredStrategyProviderLoader strategyProviderLoader,
            ICopyAvailableRequestsStatusService copyAvailableRequestsStatusService,
            IStrategyProvidersCache strategyProvidersCache, 
            IStrategyProviderStateEventsObserver strategyProviderStateEventsObserver)
            : base(strategyProviderLoader, strategyProvidersCache, strategyProviderStateEventsObserver)
        {
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _strategyProviderLoader = strategyProviderLoader;
            _copyAvailableRequestsStatusService = copyAvailableRequestsStatusService;
            _strategyProvidersFilterSettingsStorage.SettingsChanged += RefreshStrategyProvidersCollectionWithNewFilter;
            _strategyProvidersFilterSettingsStorage.SortingChanged += RefreshStrategyProvidersCollectionWithNewSorting;
            // Runs the first load at construction, so the list fills without waiting for a
            // settings change.
            RefreshStrategyProvidersCollectionWithNewFilter();
        }

        public bool CanLoadMore
        {
            get
            {
                return _canLoadMore;
            }
            private set
            {
                // Skipping equal values means CanLoadMoreChanged fires only on a real change.
                if (_canLoadMore == value)
                {
                    return;
                }

                _canLoadMore = value;
                CanLoadMoreChanged.Raise();
            }
        }

        public event Action CanLoadMoreChanged;

        public event Action SortingApplied;

        /// <summary>
        /// Event handlers must return void, so the refresh result is awaited and then discarded.
        /// </summary>
        private async void RefreshStrategyProvidersCollectionWithNewFilter()
        {
            await RefreshStrategyProvidersCollection();
        }

        private async void RefreshStrategyProvidersCollectionWithNewSorting()
        {
            // SortingApplied is raised only when the refresh returns true; a reload that returns
            // false stays silent.
            if (await RefreshStrategyProvidersCollection())
            {
                SortingApplied.Raise();
            }
        }

        protected override void OnLoadMoreAsyncCompleted(int loadedStrategyProvidersCount)
        {
            base.OnLoadMoreAsyncCompleted(loadedStrategyProvidersCount);
            // Example: 20 loaded leaves CanLoadMore true, while 13 turns it false. A last page of
            // exactly 20 keeps it true, and the next request returns 0 and turns it false.
            CanLoadMore = loadedStrategyProvidersCount == LoadingLimit;
            // Reported after every completed page, including short and empty ones.
            _copyAvailableRequestsStatusService.SetFilteredStrategiesLoaded();
        }

        protected override void OnStrategyProviderLoaderReady()
        {
            // Paging is enabled again before the base handler reacts to readiness.
            CanLoadMore = true;
            base.OnStrategyProviderLoaderReady();
        }

        protected override Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadStrategyProviders(CancellationToken cancellationToken)
        {
            // The count already held is the offset. With 40 providers held, the next request asks
            // for entries 40 to 59.
            var skip = StrategyProviders.Count;
            return _strategyProviderLoader.LoadFilteredAsync(_strategyProvidersFilterSettingsStorage.CurrentSettings, skip, LoadingLimit, cancellationToken)
                .HandleCancellation();
        }

        protected override void OnStrategyProviderStopped(IStrategyProvider strategyProvider)
        {
            base.OnStrategyProviderStopped(strategyProvider);
            // A stopped provider is removed from the filtered list once the base has handled it.
            DeleteStrategyProviderFromCollection(strategyProvider.Id);
        }

        public override void Dispose()
        {
            // Unsubscribe before base disposal so no refresh starts on a disposed repository.
            _strategyProvidersFilterSettingsStorage.SettingsChanged -= RefreshStrategyProvidersCollectionWithNewFilter;
            _strategyProvidersFilterSettingsStorage.SortingChanged -= RefreshStrategyProvidersCollectionWithNewSorting;
            base.Dispose();
        }
    }
}
