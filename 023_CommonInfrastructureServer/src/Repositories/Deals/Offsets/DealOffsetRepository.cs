/*
 * Keeps offset collections for closing deals in step with the light deal repository. Deals added
 * there are forwarded to the offsets storage, which calculates offsets inline or in the background
 * and raises OffsetsCalculated. The results are stored both in a repository collection and in a
 * lookup by closing deal id. Clearing the deals clears the storage and both collections. The ready
 * and loading flags mirror the light deal repository, but they keep their last values while the
 * storage is calculating.
 */
namespace Common.Infrastructure.Server.Repositories.Deals.Offsets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Common.Domain.Application.Ready;
    using Common.Domain.Deals;
    using Common.Domain.Repositories;
    using Common.Domain.Repositories.Collections;
    using Common.Domain.Repositories.Deals;
    using Common.Domain.Trading.Deals;

    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;

    [Export(InstanceKind.Single, typeof(IDealOffsetRepository))]
    public class DealOffsetRepository : ReadyStatusProviderBase, IDealOffsetRepository
    {
        private readonly IDealOffsetsStorage _dealOffsetsStorage;
        private readonly ILightDealRepository _lightDealRepository;
        private readonly IRepositoryItemsCollection<IDealOffsetCollection> _offsets;
        /// <summary>
        /// Keyed by closing deal id, and a later collection for the same id replaces the earlier
        /// one.
        /// </summary>
        private readonly Dictionary<long, IDealOffsetCollection> _offsetsByDeal;

        private bool _isLoading;

        public DealOffsetRepository(
            ILightDealRepository lightDealRepository,
            IDealOffsetsStorage dealOffsetsStorage,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _lightDealRepository = lightDealRepository;
            _dealOffsetsStorage = dealOffsetsStorage;
            // The handlers are attached before the existing items are replayed below, so deals
            // already present at construction are forwarded to the storage as well.
            var items = _lightDealRepository.Items;
            items.ItemsAdded += OnDealsAdded;
            items.Cleared += OnDealsCleared;

            _lightDealRepository.IsReadyChanged += OnLightDealRepositoryIsReadyChanged;
            _lightDealRepository.IsLoadingChanged += OnLightDealRepositoryIsLoadingChanged;

            _offsets = repositoryItemsCollectionFactory.Create<IDealOffsetCollection>();
            _offsetsByDeal = new Dictionary<long, IDealOffsetCollection>();

            _dealOffsetsStorage.OffsetsCalculated += OnOffsetsCalculated;
            _dealOffsetsStorage.IsCalculatingChanged += OnDealOffsetStorageIsCalculatingChanged;

            if (items.Any())
            {
                OnDealsAdded(items);
            }

            // Sets the initial ready and loading state. If the replay above started a background
            // calculation, this leaves both flags unchanged until the calculation ends.
            CheckIfReadyAndLoading();
        }

        public IRepositoryItems<IDealOffsetCollection> Offsets
        {
            get
            {
                return _offsets;
            }
        }

        public IDealOffsetCollection TryGetOffsetsForClosingDeal(IBaseDeal deal)
        {
            // The lookup uses only the deal's id, and a deal with no calculated offsets gets the
            // lookup's default.
            return _offsetsByDeal.GetItemOrDefault(deal.Id);
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            private set
            {
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;

                IsLoadingChanged.Raise();
            }
        }

        public event Action IsLoadingChanged;

        private void OnLightDealRepositoryIsLoadingChanged()
        {
            CheckIfReadyAndLoading();
        }

        private void OnDealOffsetStorageIsCalculatingChanged()
        {
            CheckIfReadyAndLoading();
        }

        private void OnLightDealRepositoryIsReadyChanged()
        {
            CheckIfReadyAndLoading();
        }

        private void CheckIfReadyAndLoading()
        {
            // While a calculation is pending, the flags keep their last values. The
            // IsCalculatingChanged event raised when a calculation finishes calls this check
            // again, and the flags then catch up.
            if (_dealOffsetsStorage.IsCalculating)
            {
                return;
            }

            IsReady = _lightDealRepository.IsReady;
            IsLoading = _lightDealRepository.IsLoading;
        }

        private void OnOffsetsCalculated(IEnumerable<IDealOffsetCollection> offsetCollections)
        {
            _offsets.AddRange(offsetCollections);
            foreach (var collection in offsetCollections)
            {
                _offsetsByDeal[collection.ClosingDeal.Id] = collection;
            }
        }

        private void OnDealsCleared()
        {
            // The storage is cleared first, which drops its per-position state, and then the
            // published collections are emptied.
            _dealOffsetsStorage.Clear();
            _offsets.Clear();
            _offsetsByDeal.Clear();
        }

        private void OnDealsAdded(IEnumerable<IBaseDeal> deals)
        {
            _dealOffsetsStorage.AddDeals(deals);
        }

        public void Dispose()
        {
            // The storage is disposed here, but the light deal repository is only unsubscribed
            // from.
            _lightDealRepository.Items.ItemsAdded -= OnDealsAdded;
            _lightDealRepository.Items.Cleared -= OnDealsCleared;
            _lightDealRepository.IsReadyChanged -= OnLightDealRepositoryIsReadyChanged;
            _lightDealRepository.IsLoadingChanged -= OnLightDealRepositoryIsLoadingChanged;
            _dealOffsetsStorage.OffsetsCalculated -= OnOffsetsCalculated;
            _dealOffsetsStorage.Dispose();
        }
    }
}
