/*
 * Supplies raw tick chart data for one symbol, using the one-tick period. The initial load is a
 * promise chain: subscribe to spot quotes, then to quote timestamps, fetch the latest live quote,
 * then load ticks ending just before that quote's time, which becomes the baseline. Live quotes
 * are dropped until there is a baseline. Trusted ones at or before it are skipped. The rest queue
 * and, once the initial load is done, are appended straight to the data with the new-bar flag set.
 * Further history pages end just before the tick at index 0. Dispose drops both subscriptions.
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
using Common.Domain.TickCharts;
using Common.Infrastructure.Server.ChartSource.Cache;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using static Common.Domain.Chart.ChartSource.ChartSourceErrorType;

namespace Common.Infrastructure.Server.ChartSource.Ticks
{
    [Export(InstanceKind.PerDependency, typeof(TicksSourceOrigin))]
    public sealed class TicksSourceOrigin : ChartSourceOriginWithSymbolModelBase<TicksSourceData>, ILiveQuoteListener
    {
        /// <summary>
        /// Both the number of ticks asked for per history request and the initial capacity of the
        /// data buffer.
        /// </summary>
        public const int LoadTicksCountPerRequest = 8000;

        private readonly IChartSourcePromiseFactory _chartSourcePromiseFactory;
        private readonly Queue<ChartQuote> _pendingLiveData;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly IQuoteTimeStampSubscriptionManager _timeStampSubscriptionManager;

        /// <summary>
        /// DateTime.MinValue means there is no baseline, and HandleLiveQuote drops every quote.
        /// </summary>
        private DateTime _initialQuoteTime;

        [CanBeNull]
        private ISubscription _spotQuoteSubscription;

        [CanBeNull]
        private ISubscription _timeStampSubscription;

        public TicksSourceOrigin(string symbolName,
            IChartSourceCacheProvider cacheProvider,
            ISymbolRepository symbolRepository,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IQuoteTimeStampSubscriptionManager timeStampSubscriptionManager,
            IChartSourcePromiseFactory chartSourcePromiseFactory,
            IFactory<IChartSourceOrigin, IChartSourceToken> chartSourceTokenFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(
            symbolName,
            ChartFramePeriod.FromTickBarVolume(TickBarVolume.T1),
            new TicksSourceData(
                LoadTicksCountPerRequest), cacheProvider, symbolRepository, chartSourceTokenFactory, privateCancellationTokenFactory)
        {
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _timeStampSubscriptionManager = timeStampSubscriptionManager;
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

            // A trusted quote at or before the baseline is already covered by the history request
            // that ends just before it, or is the baseline quote itself, so it is skipped.
            if (chartQuote.IsTrustedServerTime && chartQuote.Time <= _initialQuoteTime)
            {
                return;
            }

            _pendingLiveData.Enqueue(chartQuote);

            if (IsInitialLoaded)
            {
                // Passes true because every tick is a new entry in the data.
                OnLiveDataUpdate(true);
            }
        }

        public override void InvokeCommand(IChartSourceCommand command)
        {
            command.Handle(Data);
        }

        protected override void OnLiveDataUpdate(bool isNewBar)
        {
            var addedCount = 0;

            // The loop stops at the first quote that TryAdd rejects. That quote has already been
            // dequeued and is not retried. Later quotes stay queued for the next call.
            while (_pendingLiveData.Count > 0 && Data.TryAdd(_pendingLiveData.Dequeue()))
            {
                addedCount = checked(addedCount + 1);
            }

            // Listeners hear nothing when no tick was added.
            if (addedCount > 0)
            {
                RaiseLiveDataUpdated(addedCount, isNewBar);
            }
        }

        protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            // Any previous subscriptions are dropped before new ones are taken, so a reload does
            // not stack them.
            _timeStampSubscription?.Unsubscribe();
            _timeStampSubscription = null;

            _spotQuoteSubscription?.Unsubscribe();

            _spotQuoteSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(symbolModel.AsArray());

            return _spotQuoteSubscription.SubscribedEvent.WithCancellation(cancellationToken)
                .ContinueWith(
                    r => { return SubscribeToTimeStamps(symbolModel.Id, cancellationToken); },
                    r => ChartSourcePromiseResult.CreateFailed(ConnectionError))
                .ContinueWith(r => _chartSourcePromiseFactory.GetSymbolLiveQuote(symbolModel, cancellationToken), r => new GetSymbolLiveQuotePromiseResult(false, null))
                .ContinueWith(r => GetTickHistory(r, symbolModel, cancellationToken), r => ChartSourcePromiseResult.CreateFailed(ConnectionError));
        }

        private IPromise<PromiseResult> SubscribeToTimeStamps(long symbolId, CancellationToken cancellationToken)
        {
            _timeStampSubscription = _timeStampSubscriptionManager.Subscribe(symbolId);

            return _timeStampSubscription.SubscribedEvent.WithCancellation(cancellationToken);
        }

        private IPromise<ChartSourcePromiseResult> GetTickHistory(GetSymbolLiveQuotePromiseResult result,
            ISymbol symbolModel,
            CancellationToken cancellationToken)
        {
            // Quotes queued under the old baseline are discarded before the new baseline is set.
            _pendingLiveData.Clear();

            // Without a latest quote, the load succeeds with empty data. The baseline goes back to
            // MinValue, so live quotes are dropped.
            if (result.ChartQuote == null)
            {
                _initialQuoteTime = DateTime.MinValue;
                return Promise.WithResult(ChartSourcePromiseResult.CreateSuccess(TicksSourceData.Empty));
            }

            _initialQuoteTime = result.ChartQuote.Value.Time;

            // History ends 1 ms before the baseline quote. For example, a latest quote at
            // 09:30:00.200 requests up to 8000 ticks ending at 09:30:00.199.
            return _chartSourcePromiseFactory.GetTicksHistory(symbolModel,
                _initialQuoteTime.AddMilliseconds(-1),
                LoadTicksCountPerRequest,
                cancellationToken);
        }

        protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            // Loading further history needs a tick to anchor to, so empty data throws.
            if (Count == 0)
            {
                throw new InvalidOperationException();
            }

            // Asks for the page that ends 1 ms before the tick at index 0, so that tick is not
            // fetched again.
            return _chartSourcePromiseFactory.GetTicksHistory(symbolModel,
                Data.OpenTime[0].DateTime.AddMilliseconds(-1),
                LoadTicksCountPerRequest,
                cancellationToken);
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
