/*
 * Keeps a sorted, de-duplicated list of historical trades built from two feeds. One feed is the
 * closing deals held by the light deal repository, loaded in bulk whenever that repository becomes
 * ready. The other is the closing-deal details carried by position closed and position updated
 * events. Trades live in a dictionary keyed by the trade key's id, and Trades exposes a view of it
 * ordered by HistoricalTradesComparer. Readiness mirrors the light deal repository, loading state
 * passes through, and clearing the light deal items clears the trades. Dispose detaches every
 * handler the constructor attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Deals;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections.Sorting;
using Common.Domain.Trading.Deals;
using Common.Domain.Trading.History;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Common.Infrastructure.Server.Repositories.Positions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;


namespace Common.Infrastructure.Server.Repositories.Deals
{
    [Export(InstanceKind.Single, typeof (ISortedHistoricalTradesRepository))]
    public class SortedHistoricalTradesRepository : ReadyStatusProviderBase, ISortedHistoricalTradesRepository
    {
        #region Fields

        private readonly IHistoricalTradeFactory _historicalTradeFactory;
        private readonly ILightDealRepository _lightDealRepository;
        private readonly IPositionRepositoryWithProtoEvent _positionRepository;
        private readonly IRepositoryItemsDictionary<long, IHistoricalTrade> _trades;
        private readonly Common.Domain.Application.Events.Simple.SimpleEventListener<Common.Domain.Trading.Positions.PositionUpdatedArgs> _positionUpdatedEventListener;
        #endregion

        #region Constructor
        public SortedHistoricalTradesRepository(
            IPositionRepositoryWithProtoEvent positionRepository,
            ILightDealRepository lightDealRepository,
            IRepositoryItemsDictionaryFactory repositoryItemsDictionaryFactory,
            ISortedRepositoryItemsCollectionFactory sortedRepositoryItemsCollectionFactory,
            IHistoricalTradeFactory historicalTradeFactory
            )
            : base(ThreadKind.Main)
        {
            _positionRepository = positionRepository;
            _lightDealRepository = lightDealRepository;
            _historicalTradeFactory = historicalTradeFactory;
            // Both add paths test membership with the deal id, so duplicates are caught only as
            // far as this key equals that id.
            _trades = repositoryItemsDictionaryFactory.Create<long, IHistoricalTrade>(trade => trade.Key.Id);

            _lightDealRepository.Items.Cleared += OnCleared;
            _lightDealRepository.IsReadyChanged += TryUpdateTrades;
            _lightDealRepository.IsLoadingChanged += OnIsLoadingChanged;

            _positionRepository.PositionClosed += OnPositionClosed;
            _positionUpdatedEventListener = new Common.Domain.Application.Events.Simple.SimpleEventListener<PositionUpdatedArgs>(OnPositionUpdated);
            _positionRepository.PositionUpdatedEvent.AddListener(_positionUpdatedEventListener, true);

            Trades = sortedRepositoryItemsCollectionFactory.Create(_trades, new HistoricalTradesComparer());
            // Covers a light deal repository that was already ready before the handler was
            // attached, since no ready change would then arrive.
            TryUpdateTrades(); //if it is ready
        }
        #endregion

        #region SortedHistoricalTradesRepository Members

        public IRepositoryItems<IHistoricalTrade> Trades { get; private set; }

        public bool IsLoading
        {
            get { return _lightDealRepository.IsLoading; }
        }
        public event Action IsLoadingChanged;

        #endregion

        #region Event Handlers

        private void OnCleared()
        {
            _trades.Clear();
        }

        private void TryUpdateTrades()
        {
            var isReady = _lightDealRepository.IsReady;
            // Only closing deals not yet present are turned into trades, so running again after a
            // later ready change adds just the new ones.
            if (isReady)
                AddSeveralDeals(_lightDealRepository.Items);
            // Set after the bulk add, so listeners that see ready find the trades already filled.
            // Going not ready keeps the existing trades.
            base.IsReady = isReady;
        }

        private void OnIsLoadingChanged()
        {
            // Re-raised so that consumers of this repository see the light deal repository's
            // loading changes; IsLoading itself reads straight through.
            IsLoadingChanged.Raise();
        }

        private void OnPositionClosed(PositionClosedArgs args)
        {
            TryAddDeal(args.ClosingDealDetails, args.Position.Id);
        }

        private void OnPositionUpdated(PositionUpdatedArgs args)
        {
            TryAddDeal(args.ClosingDealDetails, args.Position.Id);
        }

        private void TryAddDeal(IClosingDealDetails dealDetails, long positionId)
        {
            // Position events without closing-deal details add nothing.
            if (dealDetails == null)
                return;

            // A deal already added by the bulk load or by an earlier event is skipped, so the
            // closed and updated events for the same deal yield one trade.
            if (_trades.ContainsKey(dealDetails.DealId))
                return;

            _trades.Add(_historicalTradeFactory.CreateFromClosingDealDetails(positionId, dealDetails));
        }

        private void AddSeveralDeals(IEnumerable<IFrontendClosingLightDeal> deals)
        {
            var historicalTradesEnumerable = deals
                .Where(IsDealReadyToInternalAdd)
                .Select(_historicalTradeFactory.CreateFromDeal);
            
            _trades.AddRange(historicalTradesEnumerable);
        }

        private bool IsDealReadyToInternalAdd(IFrontendClosingLightDeal deal)
        {
            return deal.IsClosing && !_trades.ContainsKey(deal.Id);
        }
        #endregion

        public void Dispose()
        {
            _lightDealRepository.Items.Cleared -= OnCleared;
            _lightDealRepository.IsReadyChanged -= TryUpdateTrades;
            _lightDealRepository.IsLoadingChanged -= OnIsLoadingChanged;

            _positionRepository.PositionClosed -= OnPositionClosed;
            // Only subscriptions are removed; Trades and the dictionary are left as they are.
            _positionRepository.PositionUpdatedEvent.RemoveListener(_positionUpdatedEventListener);
        }
    }
}
