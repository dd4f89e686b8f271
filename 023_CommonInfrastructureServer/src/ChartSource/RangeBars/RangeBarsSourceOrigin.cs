/*
 * Supplies range bar chart data for one symbol by combining server history with live quotes. The
 * initial load chains several steps: spot quote and time stamp subscriptions, a request for the
 * current quote, and a history request ending at that quote's time. It then builds an aggregator
 * seeded with the live bar returned with the history. Later live quotes are queued and, once the
 * initial load is done, drained through the aggregator to update the current bar. Further history
 * pages are anchored on the bar at index 0, and each request goes through the history queue
 * service. Loading more bars than the origin restrictions allow sets an error.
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
using Common.Domain.TrendBars;
using Common.Infrastructure.Server.ChartSource.Cache;
using Common.Infrastructure.Server.ChartSource.RenkoBars;
using Common.Infrastructure.Server.Repositories.TrendBars;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.ChartSource.RangeBars
{
	[Export(InstanceKind.PerDependency, typeof(RangeBarsSourceOrigin))]
	public sealed class RangeBarsSourceOrigin
		: ChartSourceOriginWithSymbolModelBase<TrendBarsSourceData>, ILiveQuoteListener
	{
		/// <summary>
		/// The number of bars asked for in each history request. It is also passed to the base
		/// class data constructor.
		/// </summary>
		public const int LoadBarsCountPerRequest = 1000;
		private readonly IChartSourcePromiseFactory _chartSourcePromiseFactory;
		private readonly IGetHistoricalDataQueueService<ChartSourceWithLiveDataPromiseResult<TrendBar>> _getHistoricalDataQueueService;
		private readonly IOriginRestrictions _originRestrictions;
		/// <summary>
		/// Quotes waiting to be applied to the aggregator. After a load, the first entry is the
		/// quote the history was cut at.
		/// </summary>
		private readonly Queue<ChartQuote> _pendingLiveData;
		private readonly IRangeBarAggregatorFactory _rangeBarAggregatorFactory;
		private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
		private readonly IQuoteTimeStampSubscriptionManager _timeStampSubscriptionManager;
		/// <summary>
		/// Null from the start of a load until it succeeds. Live updates throw while it is null.
		/// </summary>
		[CanBeNull] private IRangeBarAggregator _aggregator;
		/// <summary>
		/// DateTime.MinValue means no cut-off quote is known, which makes HandleLiveQuote ignore
		/// every quote.
		/// </summary>
		private DateTime _initialQuoteTime;
		[CanBeNull] private ISubscription _spotQuoteSubscription;
		[CanBeNull] private ISubscription _timeStampSubscription;
		
		public RangeBarsSourceOrigin(
		  string symbolName,
		  ChartFramePeriod framePeriod,
		  IChartSourceCacheProvider cacheProvider,
		  ISymbolRepository symbolRepository,
		  ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
		  IQuoteTimeStampSubscriptionManager timeStampSubscriptionManager,
		  IRangeBarAggregatorFactory rangeBarAggregatorFactory,
		  IGetHistoricalDataQueueService<ChartSourceWithLiveDataPromiseResult<TrendBar>> getHistoricalDataQueueService,
		  IChartSourcePromiseFactory chartSourcePromiseFactory,
		  Core.Container.IFactory<IChartSourceOrigin, IChartSourceToken> chartSourceTokenFactory,
		  IOriginRestrictions originRestrictions,
		  IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		  : base(symbolName, framePeriod, new TrendBarsSourceData(LoadBarsCountPerRequest),
			cacheProvider, symbolRepository, chartSourceTokenFactory, privateCancellationTokenFactory)
		{
			_spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
			_timeStampSubscriptionManager = timeStampSubscriptionManager;
			_rangeBarAggregatorFactory = rangeBarAggregatorFactory;
			_getHistoricalDataQueueService = getHistoricalDataQueueService;
			_chartSourcePromiseFactory = chartSourcePromiseFactory;
			_originRestrictions = originRestrictions;
			_pendingLiveData = new Queue<ChartQuote>();
			_initialQuoteTime = DateTime.MinValue;
		}

		public void HandleLiveQuote(ChartQuote chartQuote)
		{
			if (Error != null || _initialQuoteTime == DateTime.MinValue)
			{
				return;
			}

			// Quotes with trusted server time at or before the cut-off are dropped, because the
			// history request ends at that time.
			if (chartQuote.IsTrustedServerTime && chartQuote.Time <= _initialQuoteTime)
			{
				return;
			}

			_pendingLiveData.Enqueue(chartQuote);
			// Before the initial load finishes, quotes only build up here. They are applied on the
			// next live update, which drains the whole queue.
			if (IsInitialLoaded)
			{
				OnLiveDataUpdate();
			}
		}

		public override void InvokeCommand(IChartSourceCommand command)
		{
			// Commands run directly against the loaded bar data, for example to read a slice of
			// it.
			command.Handle(Data);
		}

		protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken)
		{
			var rangeFramePeriod = FramePeriod.ToRangeFramePeriod();
			// Clearing the aggregator stops live updates from using a previous load's state until
			// the new load succeeds.
			_aggregator = null;

			_timeStampSubscription?.Unsubscribe();
			_timeStampSubscription = null;

			_spotQuoteSubscription?.Unsubscribe();
			// A new spot subscription replaces the old one. The time stamp subscription is created
			// again only after this one reports it is subscribed.
			_spotQuoteSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(symbolModel.AsArray());

			// Each step's second delegate gives the result used when the chain does not continue
			// from that step. Subscription failures become OriginRestriction errors, and a failed
			// quote request maps to a result with no quote.
			return _spotQuoteSubscription.SubscribedEvent.WithCancellation(cancellationToken)
				.ContinueWith(
					r => SubscribeToTimeStamps(symbolModel.Id, cancellationToken),
					r => ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.OriginRestriction))
				.ContinueWith(
					r => _chartSourcePromiseFactory.GetSymbolLiveQuote(symbolModel, cancellationToken),
					r => new GetSymbolLiveQuotePromiseResult(false, null))
				.ContinueWith(
					r => GetHistory(r, symbolModel, cancellationToken),
					r => ChartSourceWithLiveDataPromiseResult<TrendBar>.CreateFail(ChartSourceErrorType.OriginRestriction))
				.OnSuccess(r => InitializeAggregator(symbolModel, rangeFramePeriod, r.LiveData));
		}

		private IPromise<PromiseResult> SubscribeToTimeStamps(long symbolId, CancellationToken cancellationToken)
		{
			// Stored before awaiting, so Dispose or a later load can unsubscribe it.
			_timeStampSubscription = _timeStampSubscriptionManager.Subscribe(symbolId);
			return _timeStampSubscription.SubscribedEvent.WithCancellation(cancellationToken);
		}

		private IPromise<ChartSourceWithLiveDataPromiseResult<TrendBar>> GetHistory(
		  GetSymbolLiveQuotePromiseResult result, ISymbol symbolModel,
		  CancellationToken cancellationToken)
		{
			var rangeFramePeriod = FramePeriod.ToRangeFramePeriod();
			// Quotes from before this load are discarded, so only the cut-off quote and later ones
			// reach the new aggregator.
			_pendingLiveData.Clear();
			if (!result.ChartQuote.HasValue)
			{
				// Without a current quote, loading succeeds with no bars, and live quotes stay
				// ignored.
				_initialQuoteTime = DateTime.MinValue;
				return Promise.WithResult(ChartSourceWithLiveDataPromiseResult<TrendBar>.CreateSuccess(TrendBarsSourceData.Empty, null));
			}

			// The cut-off quote itself is the first quote the aggregator will apply.
			_pendingLiveData.Enqueue(result.ChartQuote.Value);
			_initialQuoteTime = result.ChartQuote.Value.Time;
			IGetHistoricalDataFromServerPromise<ChartSourceWithLiveDataPromiseResult<TrendBar>> promise = _chartSourcePromiseFactory.GetRangeBarsHistory(symbolModel, rangeFramePeriod,
				_initialQuoteTime, LoadBarsCountPerRequest, cancellationToken, true);
			return _getHistoricalDataQueueService.LoadInQueue(promise, cancellationToken);
		}

		private void InitializeAggregator(ISymbol symbolModel, RangeFramePeriod rangeFramePeriod,
		  TrendBar initialLiveRangeBar)
		{
			_aggregator = _rangeBarAggregatorFactory.Create(symbolModel, rangeFramePeriod, initialLiveRangeBar);
		}

		protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel, CancellationToken cancellationToken)
		{
			// Paging needs at least one loaded bar to anchor on.
			if (Count == 0)
			{
				throw new InvalidOperationException();
			}

			var rangeFramePeriod = FramePeriod.ToRangeFramePeriod();
			// The open time of the bar at index 0 anchors the next history page.
			DateTime lastOpenTime = Data.OpenTime[0].DateTime;
			IGetHistoricalDataFromServerPromise<ChartSourceWithLiveDataPromiseResult<TrendBar>> promise =_chartSourcePromiseFactory.GetRangeBarsHistory(symbolModel,
				rangeFramePeriod, lastOpenTime, LoadBarsCountPerRequest, cancellationToken, false);
			return _getHistoricalDataQueueService.LoadInQueue(promise, cancellationToken);
		}

		private void OnLiveDataUpdate()
		{
			OnLiveDataUpdate(false);
		}

		protected override void OnLiveDataUpdate(bool isNewBar)
		{
			if (isNewBar)
			{
				// Only updates driven by quotes are supported here. Whether a new bar started
				// comes from the aggregator's flush result instead.
				throw new NotSupportedException();
			}

			if (_aggregator == null)
			{
				throw new InvalidOperationException();
			}

			// Quotes are applied in arrival order. A single flush then reports the updated bar and
			// whether it started a new one.
			while (_pendingLiveData.Count > 0)
			{
				_aggregator.Apply(_pendingLiveData.Dequeue());
			}

			IAggregateResult aggregateResult = _aggregator.Flush();
			OnLiveDataUpdated(aggregateResult.Result, aggregateResult.IsNewBar);
		}

		protected override void SetErrorIfNeeded(ChartSourcePromiseResult result)
		{
			// A null result or missing loaded data gives a null count, and then no error is set.
			int? count = result?.LoadedData?.Count;
			int maxRangeBarsOnChart = _originRestrictions.MaxRangeBarsOnChart;
			// Example: with a limit of 5000, loading 5001 bars sets the error, while loading 5000
			// does not.
			if (count > maxRangeBarsOnChart && count.HasValue)
			{
				Error = new ChartSourceError(ChartSourceErrorType.OriginRestriction);
			}
		}

		public override void Dispose()
		{
			// Both subscriptions are released before the base class disposes.
			_timeStampSubscription?.Unsubscribe();
			_timeStampSubscription = null;

			_spotQuoteSubscription?.Unsubscribe();
			_spotQuoteSubscription = null;
			
			base.Dispose();
		}
	}
}
