/*
 * Keeps a live summary of a set of source positions sharing one symbol and side. Two feeds drive
 * it: the repository's position updated event and the recalculation service's
 * PositionsRecalculated event. Both are subscribed in the constructor and dropped in Dispose. Add,
 * DeferRemove and RemoveImmediately change the set from outside. Every change path runs
 * CalculateTotals for the server-given figures, then CalculateValues for the price-derived ones,
 * then raises Updated or Recalculated. When a removal empties the set, BecameEmpty is raised
 * instead and the figures keep their last values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Repositories.Collections;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Positions.Aggregation
{
    /// <summary>
    /// The positions of one symbol and side seen as one. Sums (sizes, swap, commissions, margin,
    /// profits) are taken again whenever a source position joins, leaves or is updated; the
    /// estimated close price, the pips and the profits again whenever a source position is
    /// recalculated.
    /// A deferred removal waits for the next recalculation of positions, so that the aggregate
    /// changes its figures once; it applies at once while the aggregated view is off, and when it
    /// would leave the aggregate empty.
    /// </summary>
    public class AggregatedPosition : IAggregatedPosition
    {
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly ITrendDirectionCalculator _trendDirectionCalculator;
        private readonly IAggregatedPositionStateProvider _aggregatedPositionStateProvider;
        private readonly IPositionRepository _positionRepository;
        private readonly IPositionRecalculationService _positionRecalculationService;
        /// <summary>
        /// The positions being summed, held in a repository items collection built from the
        /// constructor array; a null array is treated as empty.
        /// </summary>
        private readonly IRepositoryItemsCollection<IPosition> _sourcePositions;
        /// <summary>
        /// A HashSet, so marking the same position twice keeps one entry. Only positions that are
        /// in _sourcePositions at the time of marking go in.
        /// </summary>
        private readonly HashSet<IPosition> _positionsToRemove = new HashSet<IPosition>();
        /// <summary>
        /// Kept in a field so that Dispose can remove the very listener instance that was added.
        /// </summary>
        private readonly SimpleEventListener<PositionUpdatedArgs> _positionUpdatedListener;

        public AggregatedPosition(ISymbol symbol, TradeSide tradeSide, IPipsCalculationService pipsCalculationService,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory, ITrendDirectionCalculator trendDirectionCalculator,
            IPosition[] positions, IAggregatedPositionStateProvider aggregatedPositionStateProvider,
            IPositionRepository positionRepository, IPositionRecalculationService positionRecalculationService)
        {
            Symbol = symbol;
            TradeSide = tradeSide;
            _pipsCalculationService = pipsCalculationService;
            _trendDirectionCalculator = trendDirectionCalculator;
            _aggregatedPositionStateProvider = aggregatedPositionStateProvider;
            _positionRepository = positionRepository;
            _positionRecalculationService = positionRecalculationService;
            _sourcePositions = repositoryItemsCollectionFactory.Create<IPosition>(positions ?? new IPosition[0]);

            _positionUpdatedListener = new SimpleEventListener<PositionUpdatedArgs>(OnPositionUpdated);
            _positionRepository.PositionUpdatedEvent.AddListener(_positionUpdatedListener, true);
            _positionRecalculationService.PositionsRecalculated += OnPositionsRecalculated;

            // Totals must come first, here and on every later path, because CalculateValues reads
            // EntryPrice, which CalculateTotals sets, to work out the pips.
            CalculateTotals();
            CalculateValues();
        }

        public ISymbol Symbol { get; }

        public TradeSide TradeSide { get; }

        public IRepositoryItems<IPosition> SourcePositions => _sourcePositions;

        public decimal Quantity { get; private set; }

        public decimal Volume { get; private set; }

        public Size Size { get; private set; }

        public decimal Swap { get; private set; }

        public Commissions Commissions { get; private set; }

        public decimal UsedMargin { get; private set; }

        /// <summary>
        /// The entry prices weighted by volume; null while the aggregate holds no volume.
        /// </summary>
        public decimal? EntryPrice { get; private set; }

        /// <summary>
        /// The earliest open time of the source positions.
        /// </summary>
        public DateTime OpenTime { get; private set; }

        /// <summary>
        /// The latest update time of the source positions; null while there are none.
        /// </summary>
        public DateTime? LastUpdateDateTime { get; private set; }

        public decimal? EstimatedClosePrice { get; private set; }

        public TrendDirection EstimatedClosePriceDirection { get; private set; } = TrendDirection.Same;

        public decimal? Pips { get; private set; }

        /// <summary>
        /// Source positions whose gross profit is not known yet add nothing.
        /// </summary>
        public decimal GrossProfit { get; private set; }

        /// <summary>
        /// Null while the net profit of any source position is not known.
        /// </summary>
        public decimal? NetProfit { get; private set; }

        public ProfitSign GrossProfitSign => GrossProfit.ToProfitSign();

        public ProfitSign NetProfitSign => (NetProfit ?? 0m).ToProfitSign();

        public event Action Updated;

        public event Action Recalculated;

        public event Action<IAggregatedPosition, IEnumerable<IPosition>> SourcePositionsAdded;

        public event Action<IAggregatedPosition, IEnumerable<IPosition>> SourcePositionsRemoved;

        public event Action<IAggregatedPosition> BecameEmpty;

        public void Add(IPosition[] positions)
        {
            // Positions already held are filtered out, so a repeated Add neither duplicates a
            // position nor raises any event when nothing is new.
            var addedPositions = positions.Where(position => !_sourcePositions.Contains(position)).ToArray();
            if (addedPositions.Length == 0)
            {
                return;
            }

            _sourcePositions.AddRange(addedPositions);
            // Listeners hear about the new positions before the sums include them; Updated follows
            // only once the figures are recomputed.
            SourcePositionsAdded.Raise(this, addedPositions);

            CalculateTotals();
            CalculateValues();
            Updated.Raise();
        }

        public void DeferRemove(IPosition[] positions)
        {
            // Positions that are not in the aggregate are ignored, so they never reach
            // RemoveSourcePositions.
            foreach (var position in positions.Where(_sourcePositions.Contains))
            {
                _positionsToRemove.Add(position);
            }

            // Example: with three sources and aggregated mode on, deferring two only marks them.
            // Deferring the third then covers all three, so the removal applies at once and
            // BecameEmpty is raised.
            if (!_aggregatedPositionStateProvider.IsAggregatedModeEnabled || _sourcePositions.All(_positionsToRemove.Contains))
            {
                ApplyDeferredRemovals();
            }
        }

        public void RemoveImmediately(IPosition position)
        {
            // Unmarks the position first, so a later ApplyDeferredRemovals does not remove it
            // again or report it a second time in SourcePositionsRemoved.
            _positionsToRemove.Remove(position);
            if (_sourcePositions.Contains(position))
            {
                RemoveSourcePositions(new[] { position });
            }
        }

        public bool Contains(IPosition position)
        {
            return _sourcePositions.Contains(position);
        }

        /// <summary>
        /// After this the aggregate follows neither feed, and positions still marked are dropped
        /// without any SourcePositionsRemoved being raised.
        /// </summary>
        public void Dispose()
        {
            _positionRepository.PositionUpdatedEvent.RemoveListener(_positionUpdatedListener);
            _positionRecalculationService.PositionsRecalculated -= OnPositionsRecalculated;
            _positionsToRemove.Clear();
        }

        private void OnPositionsRecalculated(IEnumerable<IPosition> positions)
        {
            // Pending removals go first, so the values worked out next cover only the positions
            // that remain. If the removals empty the set, no source can match below and
            // Recalculated is not raised.
            ApplyDeferredRemovals();

            // Only a recalculation that touches one of the sources recomputes the values. Totals
            // are left alone, because a recalculation of a position changes only its close price,
            // pips and profits.
            if (positions.Any(_sourcePositions.Contains))
            {
                CalculateValues();
                Recalculated.Raise();
            }
        }

        private void OnPositionUpdated(PositionUpdatedArgs args)
        {
            // A position that changed its side leaves through RemoveImmediately; the sums of this
            // side are taken again then.
            if (args.Position.TradeSide != TradeSide || !_sourcePositions.Contains(args.Position))
            {
                return;
            }

            CalculateTotals();
            CalculateValues();
            Updated.Raise();
        }

        private void ApplyDeferredRemovals()
        {
            if (_positionsToRemove.Count == 0)
            {
                return;
            }

            // The set is copied and cleared before anything is removed. Positions marked by a
            // handler of SourcePositionsRemoved or BecameEmpty therefore land in a fresh set
            // instead of being wiped.
            var positionsToRemove = _positionsToRemove.ToArray();
            _positionsToRemove.Clear();
            RemoveSourcePositions(positionsToRemove);
        }

        private void RemoveSourcePositions(IPosition[] positions)
        {
            _sourcePositions.RemoveRange(positions);
            SourcePositionsRemoved.Raise(this, positions);

            // An empty aggregate skips both calculations and Updated, so its sums keep the values
            // of the last positions.
            if (_sourcePositions.Count == 0)
            {
                BecameEmpty.Raise(this);
                return;
            }

            CalculateTotals();
            CalculateValues();
            Updated.Raise();
        }

        private void CalculateTotals()
        {
            var positions = _sourcePositions.ToArray();

            Volume = positions.Sum(position => position.Volume);
            Quantity = positions.Sum(position => position.Quantity);
            // Sizes are added with the Size + operator. With no positions, a zero size in the
            // symbol's lot size is used, because Aggregate without a seed throws on an empty
            // sequence.
            Size = positions.Length == 0
                ? Size.FromVolume(0m, Symbol.LotSize)
                : positions.Select(position => position.Size).Aggregate((total, size) => total + size);
            Swap = positions.Sum(position => position.Swap);
            Commissions = new Commissions(
                positions.Sum(position => position.Commissions.BrokerCommission),
                positions.Sum(position => position.Commissions.PartnerCommission),
                positions.Sum(position => position.Commissions.CopyTradingCommission));
            UsedMargin = positions.Sum(position => position.UsedMargin);
            // Volume-weighted average: 2 at 1.10 and 1 at 1.13 gives (2.20 + 1.13) / 3 = 1.11. A
            // zero total volume gives null instead of a division by zero.
            EntryPrice = Volume != 0m
                ? positions.Sum(position => position.EntryPrice * position.Volume) / Volume
                : (decimal?)null;
            // With no positions, the open time is DateTime's default and the last update is null,
            // because Min and Max throw on an empty sequence.
            OpenTime = positions.Length == 0 ? default(DateTime) : positions.Min(position => position.OpenTime);
            LastUpdateDateTime = positions.Length == 0 ? (DateTime?)null : positions.Max(position => position.UtcLastUpdateTime);
        }

        private void CalculateValues()
        {
            var positions = _sourcePositions.ToArray();

            // The source positions share the symbol and the side, so they share the close price.
            var estimatedClosePrice = positions.Select(position => position.EstimatedClosePrice)
                .FirstOrDefault(price => price.HasValue);
            // The direction changes only when the price does, so a recalculation at the same price
            // keeps the last direction. A move from or to no price reaches the trend calculator as
            // a null quote.
            if (estimatedClosePrice != EstimatedClosePrice)
            {
                EstimatedClosePriceDirection = _trendDirectionCalculator.CalculateTrendDirection(
                    ToQuote(EstimatedClosePrice), ToQuote(estimatedClosePrice));
                EstimatedClosePrice = estimatedClosePrice;
            }

            // Pips come from the weighted entry price, not from the pips of each source. For
            // sources of different volumes, this can differ from adding up their pips.
            Pips = EstimatedClosePrice.HasValue && EntryPrice.HasValue
                ? _pipsCalculationService.CalculateProfitInPips(TradeSide, EntryPrice.Value, EstimatedClosePrice.Value,
                    Symbol.DigitsInfo.PipSize)
                : (decimal?)null;

            GrossProfit = positions.Sum(position => position.Profits.GrossProfit ?? 0m);
            NetProfit = positions.Any(position => position.Profits.NetProfit == null)
                ? (decimal?)null
                : positions.Sum(position => position.Profits.NetProfit.Value);
        }

        private Quote? ToQuote(decimal? price)
        {
            // Wraps a price with the symbol's digit info, because the trend calculator compares
            // quotes rather than bare decimals.
            return price.HasValue ? new Quote(Symbol.DigitsInfo, price.Value) : (Quote?)null;
        }
    }
}
