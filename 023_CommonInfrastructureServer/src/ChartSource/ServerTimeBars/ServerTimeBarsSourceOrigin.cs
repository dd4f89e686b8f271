/*
 * Supplies time-frame trend bars for one symbol and chart period by combining cached bars, server
 * history and live updates. The initial load reuses the cache when it covers the requested start
 * date. It then renews the live-bar subscription, waits until the subscription is in place, and
 * queues a history request for the missing range, whose bars are appended after the cached ones.
 * Older pages are loaded backwards from the earliest bar held. Live bars and quotes are collected
 * in a pending set and passed to the base class once the initial load is done; a quote is first
 * merged into the current live bar.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Chart.ChartSource;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Common.Infrastructure.Server.ChartSource.Cache;
using Common.Infrastructure.Server.Repositories.TrendBars;
using Common.Infrastructure.Server.Trendbars;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.Time;
using JetBrains.Annotations;
using InstanceKind = Core.Container.Attributes.InstanceKind;
using Common.Domain.Time;

namespace Common.Infrastructure.Server.ChartSource.ServerTimeBars
{
    [Export(InstanceKind.PerDependency, typeof (ServerTimeBarsSourceOrigin))]
    public sealed class ServerTimeBarsSourceOrigin : ChartSourceOriginWithSymbolModelBase<TrendBarsSourceData>, ILiveTimeBarListener, ILiveQuoteListener
    {

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ServerTimeBarsSourceOrigin");
        /// <summary>
        /// Used only as the starting capacity of the base data container.
        /// </summary>
        private const int LoadBarsCountPerRequest = 1000;
        private readonly IChartSourceCacheProvider _cacheProvider;
        private readonly IGetHistoricalDataQueueService<HistoricalTrendBarsPromiseResult> _getHistoricalDataQueueService;
        private readonly ILiveTrendBarSubscriptionManager _liveTrendBarSubscriptionManager;
        /// <summary>
        /// Holds live bars received since the last push to the base class. It is cleared at every
        /// initial load and after every push.
        /// </summary>
        private readonly TrendBarsSourceData _pendingLiveData;
        private readonly IGetHistoricalTrendBarsFromServerPromiseFactory _promiseFactory;
        private readonly ITimeBarMutator _timeBarMutator;
        private readonly ITimeFramePeriodsService _timeFramePeriodsService;

        /// <summary>
        /// Latest bar from HandleLiveBar. HandleLiveQuote updates only this bar and ignores quotes
        /// until the first bar arrives.
        /// </summary>
        private TrendBar _liveTimeBar;
        [CanBeNull]
        private ISubscription _liveTrendBarSubscription;

        public ServerTimeBarsSourceOrigin(
            string symbolName,
            ChartFramePeriod framePeriod,
            IChartSourceCacheProvider cacheProvider,
            ISymbolRepository symbolRepository,
            ILiveTrendBarSubscriptionManager liveTrendBarSubscriptionManager,
            ITimeFramePeriodsService timeFramePeriodsService,
            IGetHistoricalDataQueueService<HistoricalTrendBarsPromiseResult> getHistoricalDataQueueService,
            IGetHistoricalTrendBarsFromServerPromiseFactory promiseFactory,
            IFactory<IChartSourceOrigin, IChartSourceToken> chartSourceTokenFactory,
            ITimeBarMutator timeBarMutator,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory) :
            base(symbolName, framePeriod, new TrendBarsSourceData(LoadBarsCountPerRequest), cacheProvider, symbolRepository, chartSourceTokenFactory, privateCancellationTokenFactory)
        {
            _cacheProvider = cacheProvider;
            _liveTrendBarSubscriptionManager = liveTrendBarSubscriptionManager;
            _timeFramePeriodsService = timeFramePeriodsService;
            _getHistoricalDataQueueService = getHistoricalDataQueueService;
            _promiseFactory = promiseFactory;
            _timeBarMutator = timeBarMutator;

            // TimeFrame is fixed from the chart period here and is used for both the live
            // subscription and the history requests.
            _pendingLiveData = new TrendBarsSourceData(10);
            TimeFrame = FramePeriod.ToTimeFramePeriod().Value;
        }

        protected override bool IsReadyToLoad
        {
            get
            {
                // Loading also waits for the time frame periods service, which supplies the start
                // and end dates of every request; Initialize adds this object as a listener to
                // that service's readiness event.
                return base.IsReadyToLoad && _timeFramePeriodsService.IsReady;
            }
        }

        public void HandleLiveQuote(ChartQuote chartQuote)
        {
            if (_liveTimeBar == null)
                return;
            // The bar's open time, truncated to minutes, is compared with the start of the quote's
            // period. A quote from any other period is dropped, so a quote never opens a new bar
            // here.
            var openDateTime = _liveTimeBar.OpenDateTime;
            var liveTimeBardateTime = openDateTime.DateTime.TruncateToMinutes();
            var quotesDateTime = chartQuote.Time.GetStartOfPeriodInUtc(FramePeriod);
            if (liveTimeBardateTime != quotesDateTime) return;

            // The mutator returns the bar with the bid and ask applied, and the result is passed
            // on as an update to the existing bar, not as a new bar.
            var trendbar = _timeBarMutator.ApplyQuotes(_liveTimeBar, (decimal?) chartQuote.Bid, (decimal?) chartQuote.Ask);

            HandleLiveBar(trendbar, false);
        }

        public TimeFrame TimeFrame { get; }

        public void HandleLiveBar(TrendBar trendBar, bool isNewBar)
        {
            // Once the source has an error, incoming live bars are dropped.
            if (Error != null)
                return;

            _liveTimeBar = trendBar;

            // Until the initial load finishes, bars only pile up here; they are passed on together
            // with the first bar that arrives after the load.
            _pendingLiveData.Add(trendBar);
            if (IsInitialLoaded)
                OnLiveDataUpdate(isNewBar);
        }

        public override void Initialize()
        {
            base.Initialize();

            _timeFramePeriodsService.IsReadyChangedEvent.AddListener(this, true);
        }

        public override void InvokeCommand(IChartSourceCommand command)
        {
            // Commands act directly on the data container this source holds.
            command.Handle(Data);
        }

        protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            var startDate = _timeFramePeriodsService.GetInitialStartDateFor(FramePeriod);
            var endDate = _timeFramePeriodsService.GetInitialEndDate();

            var cachedData = _cacheProvider.LoadCache<TrendBarsSourceData>(SymbolName, FramePeriod);
            if (cachedData != null && cachedData.Count > 0)
            {
                // The cache is kept only if the requested start lies between its first and last
                // open times, and then only the bars after the last cached one are requested.
                // Example on a one-minute period: a cache of 10:00–12:00 and a start of 11:00 give
                // a new start of 12:01.
                if (startDate < cachedData.OpenTime[0].DateTime ||
                    startDate > cachedData.OpenTime[cachedData.Count - 1].DateTime)
                {
                    cachedData = null;
                }
                else
                {
                    startDate = cachedData.OpenTime[cachedData.Count - 1].DateTime.AddMinutes(FramePeriod.ToTimeFramePeriod().GetTotalMinutes());
                }
            }

            // Can happen when the cache already reaches past the end date; the cached bars are
            // then used and only an empty range past them is requested.
            if (startDate > endDate)
            {
                // With no cache, a start after the end date leaves nothing to return, so it is
                // treated as an invalid state.
                if (cachedData == null)
                    throw new InvalidOperationException();
                endDate = startDate;
            }

            // Live bars from an earlier subscription must not be mixed into the new load.
            _pendingLiveData.Clear();

            // Any previous subscription is dropped before subscribing again, so repeated initial
            // loads keep only one.
            _liveTrendBarSubscription?.Unsubscribe();
            _liveTrendBarSubscription = _liveTrendBarSubscriptionManager.SubscribeToLiveTrendBar(symbolModel, TimeFrame);

            // History is requested through the shared queue only after the subscription reports
            // that it is subscribed. In each step the second lambda gives the failed outcome, and
            // any failure ends as a connection error.
            return _liveTrendBarSubscription.SubscribedEvent
                .WithCancellation(cancellationToken)
                .ContinueWith(r =>
                {
                    return
                        _getHistoricalDataQueueService.LoadInQueue(_promiseFactory.Create(symbolModel, TimeFrame, startDate, endDate,
                            cancellationToken), cancellationToken);
                },
                    r => HistoricalTrendBarsPromiseResult.Failure)
                .ConvertResult(r => ChartSourcePromiseResult.CreateSuccess(BuildResultData(r.TrendBars, cachedData)),
                    r => ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.ConnectionError));
        }

        /// <summary>
        /// The loaded bars follow the cached ones directly. OnInitialLoad moved the start past the
        /// last cached bar, so the two ranges meet end to start.
        /// </summary>
        private static TrendBarsSourceData BuildResultData(TrendBar[] loadedData, TrendBarsSourceData cachedData)
        {
            TrendBarsSourceData result;
            if (cachedData == null)
            {
                result = new TrendBarsSourceData(loadedData);
            }
            else
            {
                result = new TrendBarsSourceData(loadedData.Length + cachedData.Count);
                result.AddRange(cachedData);

                foreach (var trendBar in loadedData)
                {
                    result.Add(trendBar);
                }
                result.Freeze();
            }
            return result;
        }

        protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            // History pages are only loaded backwards from data already held, so an empty source
            // is an invalid state here.
            if (Count == 0)
                throw new InvalidOperationException();

            var framePeriod = FramePeriod.ToTimeFramePeriod();
            // The page ends one millisecond before the earliest held bar, and the service chooses
            // its start from that end date. The returned bars are not merged here.
            var endDate = Data.OpenTime[0].DateTime.AddMilliseconds(-1);
            var startDate = _timeFramePeriodsService.GetStartDateByEndDate(framePeriod, endDate);

            var promise = _promiseFactory.Create(symbolModel, TimeFrame, startDate, endDate, cancellationToken);
            return _getHistoricalDataQueueService.LoadInQueue(promise, cancellationToken).ConvertResult(r => ChartSourcePromiseResult.CreateSuccess(new TrendBarsSourceData(r.TrendBars)),
                r => ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.ConnectionError));
        }

        protected override void OnLiveDataUpdate(bool isNewBar)
        {
            try
            {
                // If the first pending bar opens before the last held bar, the open times are only
                // logged; the pending bars are still passed on.
                if (Data.OpenTime.Count > 0 && _pendingLiveData.OpenTime.Count > 0)
                {
                    var lastDataTime = Data.OpenTime[Data.OpenTime.Count - 1];
                    var firstLiveTime = _pendingLiveData.OpenTime[0];

                    if (lastDataTime > firstLiveTime)
                    {
                        _logger.Warn($"Last Data OpenTime = {lastDataTime}");
                        _logger.Warn($"Pending live data (Count={_pendingLiveData.OpenTime.Count}): {string.Join(",", _pendingLiveData.OpenTime)}");
                    }
                }

                OnLiveDataUpdated(_pendingLiveData, isNewBar);
            }
            finally
            {
                // The buffer is cleared even when the base update throws, so the same bars are not
                // sent twice.
                _pendingLiveData.Clear();
            }
        }

        public override void Dispose()
        {
            // Unsubscribes, and removes the listener added in Initialize, before the base class is
            // disposed.
            _liveTrendBarSubscription?.Unsubscribe();
            _liveTrendBarSubscription = null;

            _timeFramePeriodsService.IsReadyChangedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
