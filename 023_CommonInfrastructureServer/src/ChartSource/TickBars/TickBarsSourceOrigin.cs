/*
 * Supplies tick-bar chart data for one symbol. The initial load is a promise chain: subscribe to
 * spot quotes, then to quote timestamps, wait for the time service to be ready, fetch the current
 * live tick bar, seed an aggregator with it, then load history that ends just before that bar
 * opened. Live quotes are dropped until a last-quote time is known. After that they queue, and
 * once the initial load is done they are run through the aggregator, whose flushed bars are passed
 * to OnLiveDataUpdated. Further history pages end just before the bar at index 0. Dispose drops
 * both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Infrastructure.Server.ChartSource.Cache;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using static Common.Domain.Chart.ChartSource.ChartSourceErrorType;

namespace Common.Infrastructure.Server.ChartSource.TickBars
{
    [Export(InstanceKind.PerDependency, typeof(TickBarsSourceOrigin))]
    public sealed class TickBarsSourceOrigin : ChartSourceOriginWithSymbolModelBase<TrendBarsSourceData>, ILiveQuoteListener
    {
        /// <summary>
        /// Both the number of bars asked for per history request and the initial capacity of the
        /// data buffer.
        /// </summary>
        public const int LoadBarsCountPerRequest = 2000;

        private readonly IChartSourcePromiseFactory _chartSourcePromiseFactory;
        private readonly Queue<ChartQuote> _pendingLiveData;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ITickBarAggregatorFactory _tickBarAggregatorFactory;
        private readonly ITimeServiceReadyStatusPromiseFactory _timeServiceReadyStatusPromiseFactory;
        private readonly IQuoteTimeStampSubscriptionManager _timeStampSubscriptionManager;

        /// <summary>
        /// DateTime.MinValue means there is no baseline, and HandleLiveQuote then drops every
        /// quote.
        /// </summary>
        private DateTime _initialQuoteTime;

        [CanBeNull]
        private ITickBarAggregator _aggregator;

        [CanBeNull]
        private ISubscription _spotQuoteSubscription;

        [CanBeNull]
        private ISubscription _timeStampSubscription;

        public TickBarsSourceOrigin(string symbolName,
            ChartFramePeriod framePeriod,
            IChartSourceCacheProvider cacheProvider,
            ISymbolRepository symbolRepository,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IQuoteTimeStampSubscriptionManager timeStampSubscriptionManager,
            IChartSourcePromiseFactory chartSourcePromiseFactory,
            ITickBarAggregatorFactory tickBarAggregatorFactory,
            IFactory<IChartSourceOrigin, IChartSourceToken> chartSourceTokenFactory,
            ITimeServiceReadyStatusPromiseFactory timeServiceReadyStatusPromiseFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(
            symbolName,
            framePeriod,
            new TrendBarsSourceData(
                LoadBarsCountPerRequest), cacheProvider, symbolRepository, chartSourceTokenFactory, privateCancellationTokenFactory)
        {
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _timeStampSubscriptionManager = timeStampSubscriptionManager;
            _chartSourcePromiseFactory = chartSourcePromiseFactory;
            _tickBarAggregatorFactory = tickBarAggregatorFactory;
            _timeServiceReadyStatusPromiseFactory = timeServiceReadyStatusPromiseFactory;
            _pendingLiveData = new Queue<ChartQuote>();
            _initialQuoteTime = DateTime.MinValue;
        }

        public void HandleLiveQuote(ChartQuote chartQuote)
        {
            // Quotes are ignored after an error or before GetTickHistory has set a baseline time.
            if (Error != null || _initialQuoteTime == DateTime.MinValue)
            {
                return;
            }

            // Only quotes with trusted server time are compared with the baseline, since the live
            // bar already counts quotes up to that time. For example, with a baseline of
            // 12:00:00.500, a trusted quote at 12:00:00.500 is dropped and one at 12:00:00.501 is
            // queued.
            if (chartQuote.IsTrustedServerTime && chartQuote.Time <= _initialQuoteTime)
            {
                return;
            }

            _pendingLiveData.Enqueue(chartQuote);

            // Before the initial load finishes, quotes stay queued and are applied by a later
            // OnLiveDataUpdate call.
            if (IsInitialLoaded)
            {
                OnLiveDataUpdate();
            }
        }

        public override void InvokeCommand(IChartSourceCommand command)
        {
            command.Handle(Data);
        }

        protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            var tickFramePeriod = FramePeriod.ToTickFramePeriod();

            // Cleared so a reload cannot feed quotes into the previous load's aggregator.
            // GetTickHistory builds a new one.
            _aggregator = null;

            _timeStampSubscription?.Unsubscribe();
            _timeStampSubscription = null;

            // The old subscription is dropped before a new one is taken, so a reload does not keep
            // two subscriptions.
            _spotQuoteSubscription?.Unsubscribe();

            _spotQuoteSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(symbolModel.AsArray());

            // Each ContinueWith step runs only after the previous step's promise, and its second
            // lambda gives the result used when that step fails. When the live-bar request times
            // out, it still succeeds with nulls, which leads to empty data rather than an error.
            return _spotQuoteSubscription.SubscribedEvent.WithCancellation(cancellationToken)
                .ContinueWith(
                    r => { return SubscribeToTimeStamps(symbolModel.Id, cancellationToken); },
                    r => ChartSourcePromiseResult.CreateFailed(ConnectionError))
                .ContinueWith(result => _timeServiceReadyStatusPromiseFactory.Create(cancellationToken))
                .ContinueWith(r => _chartSourcePromiseFactory.GetSymbolLiveTickBar(symbolModel, tickFramePeriod, cancellationToken), r => GetSymbolLiveTickBarPromiseResult.CreateFailed())
                .ContinueWith(r => GetTickHistory(r, symbolModel, cancellationToken), r => ChartSourcePromiseResult.CreateFailed(ConnectionError));
        }

        private IPromise<PromiseResult> SubscribeToTimeStamps(long symbolId, CancellationToken cancellationToken)
        {
            // Stored so that a later OnInitialLoad or Dispose can unsubscribe it.
            _timeStampSubscription = _timeStampSubscriptionManager.Subscribe(symbolId);

            return _timeStampSubscription.SubscribedEvent.WithCancellation(cancellationToken);
        }

        private IPromise<ChartSourcePromiseResult> GetTickHistory(GetSymbolLiveTickBarPromiseResult result,
            ISymbol symbolModel,
            CancellationToken cancellationToken)
        {
            var tickFramePeriod = FramePeriod.ToTickFramePeriod();

            // The aggregator is seeded with the server's live bar, which may be null. A null bar
            // makes the first applied quote open a new bar.
            _aggregator = _tickBarAggregatorFactory.Create(tickFramePeriod, result.LiveTickBar);

            // Quotes queued under the old baseline are discarded before the new baseline is set.
            _pendingLiveData.Clear();

            // Without a live bar or a last-quote time, the load succeeds with empty data. The
            // baseline goes back to MinValue, so later live quotes are dropped.
            if (result.LiveTickBar == null || result.LastQuoteTime == null)
            {
                _initialQuoteTime = DateTime.MinValue;
                return Promise.WithResult(ChartSourcePromiseResult.CreateSuccess(TrendBarsSourceData.Empty));
            }

            _initialQuoteTime = result.LastQuoteTime.Value;

            // History ends 1 ms before the live bar's open, so the bar the aggregator owns is left
            // out. For example, a live bar opening at 10:00:05.000 gives an end time of
            // 10:00:04.999.
            return _chartSourcePromiseFactory.GetTickBarsHistory(symbolModel,
                tickFramePeriod,
                result.LiveTickBar.OpenDateTime.DateTime.AddMilliseconds(-1),
                LoadBarsCountPerRequest,
                cancellationToken);
        }

        protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            // Loading further history needs a bar to anchor to, so empty data throws.
            if (Count == 0)
            {
                throw new InvalidOperationException();
            }

            var tickFramePeriod = FramePeriod.ToTickFramePeriod();
            // The open time of the bar at index 0, minus 1 ms, is the end of the next page, so
            // that bar is not fetched again.
            var endTime = Data.OpenTime[0].DateTime.AddMilliseconds(-1);

            return _chartSourcePromiseFactory.GetTickBarsHistory(symbolModel,
                tickFramePeriod,
                endTime,
                LoadBarsCountPerRequest,
                cancellationToken);
        }

        private void OnLiveDataUpdate()
        {
            // Live updates from HandleLiveQuote always pass false. The new-bar state comes from
            // the aggregator instead.
            OnLiveDataUpdate(false);
        }

        protected override void OnLiveDataUpdate(bool isNewBar)
        {
            if (isNewBar)
            {
                // This source only accepts false; the new-bar flag it reports comes from Flush.
                throw new NotSupportedException();
            }

            if (_aggregator is null)
            {
                // Null only before GetTickHistory has run. HandleLiveQuote calls this only after
                // the initial load, by which point the aggregator exists.
                throw new InvalidOperationException();
            }

            while (_pendingLiveData.Count > 0)
            {
                _aggregator.Apply(_pendingLiveData.Dequeue());
            }

            // Flush returns finished bars plus the bar in progress, and the flag reports whether
            // an applied quote opened a bar.
            var result = _aggregator.Flush();
            OnLiveDataUpdated(result.Result, result.IsNewBar);
        }

        public override void Dispose()
        {
            // Both subscriptions are dropped and set to null before the base disposes.
            _timeStampSubscription?.Unsubscribe();
            _timeStampSubscription = null;

            _spotQuoteSubscription?.Unsubscribe();
            _spotQuoteSubscription = null;

            base.Dispose();
        }
    }
}
