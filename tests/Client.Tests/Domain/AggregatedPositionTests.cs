/*
 * Tests that AggregatedPosition combines several buy positions on one symbol and removes members
 * on request. The positions are real Position objects built by Buy. The aggregate's collaborators
 * are small stubs: an exchanger that cannot exchange, an aggregated mode that is always on, a
 * repository with no positions, and a Recalculation stub whose Raise fires PositionsRecalculated
 * on demand. The removal test drives the aggregate through that event, because a deferred removal
 * takes effect on the next recalculation.
 */
using System;
using System.Collections.Generic;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Application.Events;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Exchangers;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;
using Xunit;

namespace Client.Tests.Domain
{
    public class AggregatedPositionTests
    {
        /// <summary>
        /// Exchanger stub that cannot exchange and reports no rate; Exchange and GetRelatedSymbols
        /// throw if they are ever called.
        /// </summary>
        private sealed class Exchanger : IDeferExchanger
        {
            public bool CanExchange => false;
            public IEvent<IDeferExchangerChangedListener> ChangedEvent { get; } = new Event<IDeferExchangerChangedListener>();
            public decimal? ExchangeRate => null;
            public bool IsFaulted => false;
            public decimal Exchange(decimal value) => throw new InvalidOperationException();
            public IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbols() => throw new InvalidOperationException();
            public string GetTroubleshootingState() => string.Empty;
            public void Dispose() { }
        }

        /// <summary>
        /// Gives each position a new stub exchanger, for the from-asset and the to-asset side
        /// alike.
        /// </summary>
        private sealed class ExchangerFactory : IDepositDeferExchangerWrapperFactory
        {
            public IDeferExchanger CreateExchangerForFromAsset(IAsset fromAsset, ITradingAccountInfo trader) => new Exchanger();
            public IDeferExchanger CreateExchangerForToAsset(IAsset toAsset, ITradingAccountInfo trader) => new Exchanger();
        }

        /// <summary>
        /// Keeps aggregated mode enabled; Changed is never raised.
        /// </summary>
        private sealed class AggregatedMode : IAggregatedPositionStateProvider
        {
            public bool IsAggregatedModeEnabled => true;
            public event Action<bool> Changed;
        }

        /// <summary>
        /// Lets a test fire PositionsRecalculated whenever it likes, with the positions it chooses.
        /// </summary>
        private sealed class Recalculation : IPositionRecalculationService
        {
            public event Action<IEnumerable<IPosition>> PositionsRecalculated;

            public void Raise(params IPosition[] positions) => PositionsRecalculated?.Invoke(positions);
        }

        /// <summary>
        /// Repository stub that reports itself ready and not loading, with null collections; the
        /// tests never raise any of its events.
        /// </summary>
        private sealed class PositionRepository : IPositionRepository
        {
            public IRepositoryItems<IPosition> Positions => null;
            public IRepositoryItems<IPosition> Items => null;
            public ISimpleEvent<PositionUpdatedArgs> PositionUpdatedEvent { get; } = new SimpleEvent<PositionUpdatedArgs>();
            public bool IsReady => true;
            public bool IsLoading => false;
            public IEvent<Common.Domain.Application.Ready.IIsReadyChangedListener> IsReadyChangedEvent => null;
            public event Action IsReadyChanged;
            public event Action IsLoadingChanged;
            public event Action PositionsListReceived;
            public event Action<IPosition> PositionOpened;
            public event Action<IPosition, Quote> PositionClosedByStopLoss;
            public event Action<IPosition, Quote> PositionClosedByTakeProfit;
            public event Action<PositionClosedArgs> PositionClosed;
            public event Action<IReadOnlyCollection<IPosition>> PreviewPositionsAdded;
            public long? GetOpenOrderId(IPosition position) => null;
            public IPosition GetPositionById(long id) => null;
            public void Dispose() { }
        }

        /// <summary>
        /// Every position and the aggregate share this one symbol instance.
        /// </summary>
        private static readonly ISymbol _symbol = ArchivedSymbolFactory.CreateArchivedSymbol(1, "EURUSD", string.Empty, DateTime.UtcNow);

        /// <summary>
        /// Builds an open buy position where only the id, volume, entry price and swap vary. The id
        /// also becomes the day of month of the open time, so lower ids opened earlier.
        /// </summary>
        private static IPosition Buy(long id, decimal volume, decimal entryPrice, decimal swap)
        {
            return new Position(null, _symbol, id, TradeSide.Buy, volume, 1m, Size.FromStake(1m), 0m, null,
                new DateTime(2024, 1, (int)id), 10m, entryPrice, null, null, swap, 0.01m, DateTime.UtcNow, null, null,
                PositionStatus.Open, 0m, 0m, false, null, new ExchangerFactory(), false);
        }

        /// <summary>
        /// Wraps the positions in a buy-side aggregate built from real pips, collection and trend
        /// services plus the stubs above. The Recalculation passed in is the one the test raises
        /// later.
        /// </summary>
        private static AggregatedPosition Aggregate(Recalculation recalculation, params IPosition[] positions)
        {
            return new AggregatedPosition(_symbol, TradeSide.Buy, new PipsCalculationServiceImplementation(),
                new RepositoryItemsCollectionFactory(), new TrendDirectionCalculator(), positions, new AggregatedMode(),
                new PositionRepository(), recalculation);
        }

        [Fact]
        public void EntryPriceIsWeightedByVolumeAndSumsAddUp()
        {
            // Volume-weighted entry price: (1000 × 1.10 + 3000 × 1.20) / 4000 = (1100 + 3600) /
            // 4000 = 1.175. Volume and swap are plain sums: 4000 and −3.
            var aggregate = Aggregate(new Recalculation(), Buy(1, 1000m, 1.10m, -1m), Buy(2, 3000m, 1.20m, -2m));

            Assert.Equal(1.175m, aggregate.EntryPrice);
            Assert.Equal(4000m, aggregate.Volume);
            Assert.Equal(-3m, aggregate.Swap);
            Assert.Equal(20m, aggregate.UsedMargin);
            // The open time is that of the earliest member, position 1.
            Assert.Equal(new DateTime(2024, 1, 1), aggregate.OpenTime);
        }

        /// <summary>
        /// A deferred removal waits for the next recalculation, unless it empties the aggregate.
        /// </summary>
        [Fact]
        public void DeferredRemovalWaitsForTheNextRecalculation()
        {
            var first = Buy(1, 1000m, 1.10m, 0m);
            var second = Buy(2, 3000m, 1.20m, 0m);
            var recalculation = new Recalculation();
            var aggregate = Aggregate(recalculation, first, second);
            var becameEmpty = false;
            aggregate.BecameEmpty += _ => becameEmpty = true;

            // The removal is only queued, so the position is still a member.
            aggregate.DeferRemove(new[] { first });
            Assert.True(aggregate.Contains(first));

            // The recalculation applies the queued removal. Only the second position remains, so
            // the entry price becomes its own 1.20.
            recalculation.Raise(second);
            Assert.False(aggregate.Contains(first));
            Assert.Equal(1.20m, aggregate.EntryPrice);

            aggregate.DeferRemove(new[] { second });
            // No Raise came between the removal and this check, so BecameEmpty fired without
            // waiting for a recalculation.
            Assert.True(becameEmpty);
        }
    }
}
