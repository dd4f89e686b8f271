/*
 * Supplies renko bar chart data for one symbol. The initial load subscribes to spot quotes and
 * then to quote timestamps, fetches the current live quote, loads up to 1000 bars ending at that
 * quote's time, and seeds a renko aggregator with the returned live data. Live quotes are queued
 * and, once the initial load is done, drained into the aggregator; its flushed output goes to the
 * base class as a live update. Paging requests another 1000 bars ending at the first loaded bar's
 * open time. Setting Error stops live quotes from being handled, and Dispose unsubscribes both
 * subscriptions before base cleanup.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Infrastructure.Server.ChartSource.Cache;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.ChartSource.RenkoBars
{
    [Export(InstanceKind.PerDependency, typeof(RenkoBarsSourceOrigin))]
    public sealed class RenkoBarsSourceOrigin : ChartSourceOriginWithSymbolModelBase<TrendBarsSourceData>, ILiveQuoteListener
    {
        /// <summary>
        /// Used both as the size of every history request and as the initial capacity of the data.
        /// </summary>
        public const int LoadBarsCountPerRequest = 1000;
        
        private readonly IChartSourcePromiseFactory _chartSourcePromiseFactory;
        private readonly IOriginRestrictions _originRestrictions;
        /// <summary>
        /// Filled by HandleLiveQuote and GetHistory, and drained only in OnLiveDataUpdate, in
        /// arrival order.
        /// </summary>
        private readonly Queue<ChartQuote> _pendingLiveData;

        private readonly IRenkoBarAggregatorFactory _renkoBarAggregatorFactory;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly IQuoteTimeStampSubscriptionManager _timeStampSubscriptionManager;

        [CanBeNull] private IRenkoBarAggregator _aggregator;
        /// <summary>
        /// The time of the live quote the history was loaded up to. DateTime.MinValue means there
        /// is no such quote, and all live quotes are dropped.
        /// </summary>
        private DateTime _initialQuoteTime;
        [CanBeNull] private ISubscription _spotQuoteSubscription;
        [CanBeNull] private ISubscription _timeStampSubscription;

        public RenkoBarsSourceOrigin(string symbolName, ChartFramePeriod framePeriod, IChartSourceCacheProvider cacheProvider, ISymbolRepository symbolRepository, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, IQuoteTimeStampSubscriptionManager timeStampSubscriptionManager, IRenkoBarAggregatorFactory renkoBarAggregatorFactory, IChartSourcePromiseFactory chartSourcePromiseFactory, IFactory<IChartSourceOrigin, IChartSourceToken> chartSourceTokenFactory, IOriginRestrictions originRestrictions, IPrivateCancellationTokenFactory privateCancellationTokenFactory) 
            : base(symbolName, framePeriod, new TrendBarsSourceData(LoadBarsCountPerRequest), cacheProvider, symbolRepository, chartSourceTokenFactory, privateCancellationTokenFactory)
        {
            _originRestrictions = originRestrictions;
            
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _timeStampSubscriptionManager = timeStampSubscriptionManager;
            _renkoBarAggregatorFactory = renkoBarAggregatorFactory;
            _chartSourcePromiseFactory = chartSourcePromiseFactory;

            _pendingLiveData = new Queue<ChartQuote>();
            _initialQuoteTime = DateTime.MinValue;
        }

        public void HandleLiveQuote(ChartQuote chartQuote)
        {
            if (Error != null || _initialQuoteTime == DateTime.MinValue)
            {
                return;
            }

            // Trusted quotes at or before the initial quote are already covered by the loaded
            // history. Quotes without trusted server time are kept, whatever their time.
            if (chartQuote.IsTrustedServerTime && chartQuote.Time <= _initialQuoteTime)
            {
                return;
            }

            _pendingLiveData.Enqueue(chartQuote);

            // Before the initial load finishes, quotes only accumulate in the queue.
            if (IsInitialLoaded)
            {
                OnLiveDataUpdate();
            }
        }

        public override void InvokeCommand(IChartSourceCommand command)
        {
            // Commands act directly on the loaded data object.
            command.Handle(Data);
        }

        protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            var renkoFramePeriod = FramePeriod.ToRenkoFramePeriod();

            // Stays null until the chain below succeeds, and OnLiveDataUpdate throws if it runs in
            // that window.
            _aggregator = null;

            // The timestamp subscription is rebuilt only after the new spot subscription confirms.
            _timeStampSubscription?.Unsubscribe();
            _timeStampSubscription = null;

            _spotQuoteSubscription?.Unsubscribe();
            _spotQuoteSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(symbolModel.AsArray());

            // Steps run in order: spot subscribed, timestamps subscribed, live quote fetched,
            // history loaded, aggregator created. Each second lambda supplies the result used on
            // failure. Subscription or history failures become OriginRestriction, while a failed
            // live-quote fetch becomes a result with a null quote.
            return _spotQuoteSubscription.SubscribedEvent
                .WithCancellation(cancellationToken)
                .ContinueWith(r => SubscribeToTimeStamps(symbolModel.Id, cancellationToken), r => ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.OriginRestriction))
                .ContinueWith(r => _chartSourcePromiseFactory.GetSymbolLiveQuote(symbolModel, cancellationToken), r => new GetSymbolLiveQuotePromiseResult(false, null))
                .ContinueWith(r => GetHistory(r, symbolModel, cancellationToken), r => ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateFail(ChartSourceErrorType.OriginRestriction))
                .OnSuccess(r => InitializeAggregator(symbolModel, renkoFramePeriod, r.LiveData));
        }

        private IPromise<PromiseResult> SubscribeToTimeStamps(long symbolId, CancellationToken cancellationToken)
        {
            // Kept in a field so a reload or Dispose can unsubscribe it.
            _timeStampSubscription = _timeStampSubscriptionManager.Subscribe(symbolId);
            
            return _timeStampSubscription.SubscribedEvent.WithCancellation(cancellationToken);
        }

        private IPromise<ChartSourceWithLiveDataPromiseResult<ChartQuote?>> GetHistory(GetSymbolLiveQuotePromiseResult result, ISymbol symbolModel, CancellationToken cancellationToken)
        {
            var renkoFramePeriod = FramePeriod.ToRenkoFramePeriod();

            // Cleared so quotes queued for an earlier load are never applied to this one.
            _pendingLiveData.Clear();

            if (!result.ChartQuote.HasValue)
            {
                // With no live quote, the load succeeds with empty data, and the MinValue time
                // makes HandleLiveQuote drop every quote.
                _initialQuoteTime = DateTime.MinValue;
                return Promise.WithResult(ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateSuccess(TrendBarsSourceData.Empty, null));
            }

            // The live quote goes first in the queue, so it is applied first once live updates
            // start, and the history request ends at its time.
            _pendingLiveData.Enqueue(result.ChartQuote.Value);
            _initialQuoteTime = result.ChartQuote.Value.Time;

            return _chartSourcePromiseFactory.GetRenkoBarsHistory(symbolModel, renkoFramePeriod, _initialQuoteTime, LoadBarsCountPerRequest, cancellationToken);
        }

        private void InitializeAggregator(ISymbol symbolModel, RenkoFramePeriod rangeFramePeriod, ChartQuote? initialQuote)
        {
            // Seeded with the live data returned by the history request, which is null when there
            // was no live quote.
            _aggregator = _renkoBarAggregatorFactory.Create(symbolModel, rangeFramePeriod, initialQuote);
        }

        protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            // Paging needs at least one loaded bar to know where the next request should end.
            if (Count == 0)
            {
                throw new InvalidOperationException();
            }

            var renkoFramePeriod = FramePeriod.ToRenkoFramePeriod();
            var from = Data.OpenTime[0].DateTime;

            return _chartSourcePromiseFactory.GetRenkoBarsHistory(symbolModel, renkoFramePeriod, from, LoadBarsCountPerRequest, cancellationToken);
        }

        /// <summary>
        /// Overload used by HandleLiveQuote; live updates here never report a new bar through the
        /// parameter.
        /// </summary>
        private void OnLiveDataUpdate()
        {
            OnLiveDataUpdate(isNewBar: false);
        }

        protected override void OnLiveDataUpdate(bool isNewBar)
        {
            // The new-bar flag passed to OnLiveDataUpdated comes from the aggregator, so a caller
            // asking for a new bar is rejected.
            if (isNewBar)
            {
                throw new NotSupportedException();
            }

            if (_aggregator == null)
            {
                throw new InvalidOperationException();
            }

            try
            {
                // Every queued quote is applied before a single flush, so many quotes produce one
                // update.
                while (_pendingLiveData.Count > 0)
                {
                    _aggregator.Apply(_pendingLiveData.Dequeue());
                }

                var aggregateResult = _aggregator.Flush(withLive: true);

                OnLiveDataUpdated(aggregateResult.Result, aggregateResult.IsNewBar);
            }
            catch (OverflowException)
            {
                Error = new ChartSourceError(ChartSourceErrorType.OriginRestriction, null);
            }
        }

        protected override void SetErrorIfNeeded(ChartSourcePromiseResult result)
        {
            // A null result or null data never sets an error; only a loaded count above
            // MaxRenkoBarsOnChart does.
            if(result?.LoadedData?.Count > _originRestrictions.MaxRenkoBarsOnChart)
            {
                Error = new ChartSourceError(ChartSourceErrorType.OriginRestriction, null);
            }
        }

        public override void Dispose()
        {
            // Subscriptions are released before base disposal; each is nulled so it is not
            // unsubscribed twice.
            _timeStampSubscription?.Unsubscribe();
            _timeStampSubscription = null;

            _spotQuoteSubscription?.Unsubscribe();
            _spotQuoteSubscription = null;

            base.Dispose();
        }
    }
}
